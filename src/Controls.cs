/*
 * Drives the player's jump and stretch from touch events, keyboard and iCade joystick input. Touch
 * and button events arrive through JumpUp, which calls handleJumpUp or handleJumpDown and
 * remembers whether a jump is held; Update polls the keys each frame. The first jump press also
 * starts the run and hides the start hints. A jump moves the player to z = -1 with the up
 * material; releasing returns it to z = 0 with the down material.
 */
using UnityEngine;

public class Controls : MonoBehaviour
{

    public static Controls Instance;


    public GameObject player;
    private Transform playertrans;

    public GUIText text;

    public Material up;
    public Material down;

    public AudioClip startsound;
    public AudioClip upsound;
    public AudioClip downsound;


    public GameObject scrollguibutton;
    public GameObject jumpguibutton;
    public UILabel scrollUI;
    public UILabel jumpUI;

    public UIScrollBar scrollbar;
    public GameObject rolle;

    /// <summary>
    /// Set by touch press events. While true, Update re-applies the jump after the keyboard branch,
    /// so a held touch wins over the release that branch applies when space is up.
    /// </summary>
    private bool jumpHeld;

    public Controls()
    {
        Instance = this;
    }

    void Awake()
    {
        // Subscribes in Awake, so touchControl.Instance and jumpbutton.Instance must already be
        // assigned by then.
        touchControl.Instance.JumpUp += new touchControl.OnPlayerJump(JumpUp);
        jumpbutton.Instance.JumpUp += new jumpbutton.OnPlayerJump(JumpUp);

    }

    void Start()
    {
        playertrans = player.transform;

    }

    void JumpUp(bool isDown)
    {

        if (isDown == true)
        {
            handleJumpUp();
            jumpHeld = true;
        }
        else if (isDown == false)
        {
            handleJumpDown();
            jumpHeld = false;
        }
    }

    public void handleJumpUp()
    {

        if (MoveBackground.run == false && MoveBackground.pause == false)
        {
            MoveBackground.run = true;
            text.enabled = false;
            scrollguibutton.renderer.material.color = new Color(0, 0, 0, 0);
            jumpguibutton.renderer.material.color = new Color(0, 0, 0, 0);
            Destroy(scrollUI);
            Destroy(jumpUI);
        }

        // Check for up animation
        if (rolle.renderer.material.name.Equals("playerDown (Instance)"))
        {
            // Accessing renderer.material gives a per-renderer copy named with " (Instance)",
            // which is destroyed before the shared up material is assigned. The name check limits
            // the swap to one per transition.
            Destroy(rolle.renderer.material);
            rolle.renderer.material = up;
        }

        Vector3 temp = playertrans.position;
        temp.z = -1;
        playertrans.position = temp;
    }

    public void handleJumpDown()
    {

        if (rolle.renderer.material.name.Equals("playerUp (Instance)"))
        {
            Destroy(rolle.renderer.material);
            rolle.renderer.material = down;
        }

        Vector3 temp = playertrans.position;
        temp.z = 0;
        playertrans.position = temp;
    }


    void Update()
    {
        iCadeBinding.updateState();

        if (MenuInGameControl.Instance.menuModeEnabled == false)
        {
            if (Input.GetKey("up") || iCadeBinding.state.JoystickUp)
            {
                // Up pushes the scale's y toward -10 and down pulls it back toward -1, at 9 units
                // per second. A single frame can overshoot the bound slightly.
                if (player.transform.localScale.y > -10)
                {
                    Vector3 temp = player.transform.localScale;
                    temp.y = temp.y - 9 * Time.deltaTime;
                    player.transform.localScale = temp;
                }
            }
            if (Input.GetKey("down") || iCadeBinding.state.JoystickDown)
            {
                if (player.transform.localScale.y < -1)
                {
                    Vector3 temp = player.transform.localScale;
                    temp.y = temp.y + 9 * Time.deltaTime;
                    player.transform.localScale = temp;
                }
            }
            if (Input.GetKey("space") || iCadeBinding.state.ButtonA)
            {
                handleJumpUp();
            }
            else
            {
                handleJumpDown();
            }
        }

        if (jumpHeld == true)
        {
            handleJumpUp();
        }
    }

}
