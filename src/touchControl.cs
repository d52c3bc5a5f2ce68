/*
 * Routes touch and mouse input for both the menu and a running game. In menu mode, each input
 * point is raycast against layerMask, and the name of the hit object picks an action: the score or
 * achievement list, the about panel, starting play, or dragging the scroll area. During play, the
 * left half of the screen drags to change the player's negative y scale and the trail width. The
 * right half raises the JumpUp event, and finger IDs hold one finger per side. Awake picks the
 * localization language from the system language.
 */
using System;
using UnityEngine;
using System.Collections;

public class touchControl : MonoBehaviour
{

    /// <summary>
    /// Assigned in the constructor, so it refers to the last instance constructed.
    /// </summary>
    public static touchControl Instance;

    /**
     *  MENUS
     */

    public GameObject menu_panel;
    public GameObject menu_play;
    public GameObject menu_gamecenter;
    public GameObject menu_about;
    public GameObject menu_achievements;

    public GameObject menu_label1;
    public GameObject menu_label2;
    public GameObject menu_button;
    public GameObject menu_bg;


    public GameObject highscore_bg;
    public GameObject highscore_label;
    public GameObject highscore_uberschrift;
    public GameObject highscore_leftbutton;
    public GameObject highscore_rightbutton;

    /**
     * Layout fuer Score-Liste
     */
    public GameObject highscore1;
    public GameObject highscore2;
    public GameObject highscore3;
    public GameObject highscore4;
    public GameObject highscore5;
    public GameObject highscore6;
    public GameObject highscore7;
    public GameObject highscore8;
    public GameObject highscore9;
    public GameObject highscore10;

    /// <summary>
    /// points_highscore1..10 show the stored scores, while highscore1..10 are reused as the ten
    /// achievement rows.
    /// </summary>
    public GameObject points_highscore1;
    public GameObject points_highscore2;
    public GameObject points_highscore3;
    public GameObject points_highscore4;
    public GameObject points_highscore5;
    public GameObject points_highscore6;
    public GameObject points_highscore7;
    public GameObject points_highscore8;
    public GameObject points_highscore9;
    public GameObject points_highscore10;

    public GameObject gamecenterlogo;
    public GameObject googlepluslogo;

    public GameObject player;
    public GameObject trailrenderer;

    public Ray ray;
    public RaycastHit hit;

    private Vector3 touchMousePosition;
    /// <summary>
    /// Pointer position when a drag starts; drags measure their vertical distance from it.
    /// </summary>
    public Vector3 touchStartPosition;
    public Vector3 touchCurrentPosition;

    /// <summary>
    /// Player y scale captured when a drag starts; each drag step adds its offset to this baseline.
    /// </summary>
    public float oldScaleSize;

    /// <summary>
    /// Set when a drag on the scroll area begins; a release on the scroll area raises JumpUp(false)
    /// only while this is clear.
    /// </summary>
    private bool leftsideisactive;
    private bool wasInMenuBefore;

    public GameObject japanese;
    public GameObject chinese;

    /// <summary>
    /// -1 means no finger holds that side; each side tracks at most one finger ID at a time.
    /// </summary>
    private int leftFingerID = -1;
    private int rightFingerID = -1;

    public delegate void OnPlayerJump(Boolean isDown);

    /// <summary>
    /// Handlers receive true when a jump press begins during play and false when it ends.
    /// </summary>
    public event OnPlayerJump JumpUp;

    /// <summary>
    /// Raycast bitmask; a hit counts only on layers whose bit is set.
    /// </summary>
    public int layerMask;

    public touchControl()
    {
        Instance = this;
    }

    void Awake()
    {
        // Caps rendering at 60 frames per second.
        Application.targetFrameRate = 60;

        // SystemLanguage names are compared as strings; the eight listed names map to themselves,
        // and any other name falls back to English.
        string lang = Application.systemLanguage.ToString();

        if (lang.Equals("English"))
        {
            Localization.instance.currentLanguage = "English";
        }
        else if(lang.Equals("German"))
        {
            Localization.instance.currentLanguage = "German";
        }
        else if(lang.Equals("French"))
        {
            Localization.instance.currentLanguage = "French";
        }
        else if(lang.Equals("Italian"))
        {
            Localization.instance.currentLanguage = "Italian";
        }
        else if(lang.Equals("Portuguese"))
        {
            Localization.instance.currentLanguage = "Portuguese";
        }
        else if (lang.Equals("Spanish"))
        {
            Localization.instance.currentLanguage = "Spanish";
        }
        else if (lang.Equals("Japanese"))
        {
            Localization.instance.currentLanguage = "Japanese";
        }
        else if (lang.Equals("Chinese"))
        {
            Localization.instance.currentLanguage = "Chinese";
        }
        else
        {
            Localization.instance.currentLanguage = "English";
        }

        // The player starts at y scale -1, the same value ScrollMoved snaps back to; drags only
        // apply scales below -1.
        Vector3 v = player.transform.localScale;
        v.y = -1;
        player.transform.localScale = v;

        // Menu raycasts hit only layer 9 until one of the setters changes the mask.
        layerMask = 1 << 9;
            
    }

    public void setLayerMaskTo(int l)
    {
        // Selects a single layer; e.g. l = 5 gives 32.
        layerMask = 1 << l;
    }

    public void setLayerMaskToTwo(int a, int b)
    {
        // Selects every layer except a and b; e.g. a = 2 and b = 4 clear bits 4 and 16 and keep
        // all the others.
        layerMask = ~(1 << a | 1 << b);
    }

    void Start()
    {
        iCadeBinding.setActive(true);

        // The scale is set again here so that oldScaleSize starts from -1.
        Vector3 v = player.transform.localScale;
        v.y = -1;
        player.transform.localScale = v;

        oldScaleSize = player.transform.localScale.y;
        leftsideisactive = false;
        handleQuitButton.Instance.showQuitButton();
    }

    private void onGoogleAuthSuccess(String ID)
    {
    }

    private void onGoogleAuthFail(String error)
    {
        if (error.Equals("Unknown Error"))
        {
        }
    }

    private void TouchPhaseBegan(Vector3 touch)
    {
        // Raycasts up to 100 units against layerMask; the name of the hit object picks the action.
        ray = Camera.main.ScreenPointToRay(touch);
        RaycastHit hit;
        if ((Physics.Raycast(ray, out hit, 100f,layerMask)) && hit.collider != null)
        {
            if (hit.collider.gameObject.name.Equals("scroll"))
            {
                // Stores the drag baseline for TouchPhaseMoved and marks the drag as started on
                // the scroll area.
                touchStartPosition = touch;
                oldScaleSize = player.transform.localScale.y;
                leftsideisactive = true;
            }
            else if (hit.collider.gameObject.name.Equals("Gamecenter"))
            {
                AudioController.Play("expander_buttonpress");
                showHighscoreList();
            }
            else if (hit.collider.gameObject.name.Equals("achievements"))
            {
                AudioController.Play("expander_buttonpress");
                showAchievementList();
            }
            else if (hit.collider.gameObject.name.Equals("about"))
            {
                AudioController.Play("expander_buttonpress");
                // Disabling the four menu colliders stops further menu hits while the about panel
                // is open.
                menu_about.collider.enabled = false;
                
                menu_gamecenter.collider.enabled = false;
                menu_play.collider.enabled = false;
                menu_achievements.collider.enabled = false;
                
                StartCoroutine(handleAbout());
                
                
                
            }
            else if(hit.collider.gameObject.name.Equals("play"))
            {
                AudioController.Play("expander_buttonpress");
                handleQuitButton.Instance.hideQuitButton();
                MenuInGameControl.Instance.menuOutPlayerIn();
                // Records the player's x, so points.calculateTotalMeters counts distance from the
                // start of this run.
                points.oldTotalMeters = (int)GameObject.Find("Player").transform.localPosition.x;
            }

        }

    }

    private void showHighscoreList()
    {

        // Menu buttons stop taking hits while the list is shown.
        menu_about.collider.enabled = false;
        menu_gamecenter.collider.enabled = false;
        menu_play.collider.enabled = false;
        menu_achievements.collider.enabled = false;

        highscore_bg.SetActive(true);
        highscore_uberschrift.SetActive(true);

        String leaderboardstext = Localization.Localize("leaderboard");

        // The bracketed hex prefix is an NGUI colour tag on the label text.
        highscore_uberschrift.GetComponent<UILabel>().text = "[0182c4]" + leaderboardstext;
        highscore_label.SetActive(true);
        highscore_leftbutton.SetActive(true);

        highscore_rightbutton.SetActive(true);
        // The right button's highscoreExternal receives the mode of the list now open;
        // showAchievementList sets achievements instead.
        highscore_rightbutton.GetComponent<highscoreExternal>().achievementorhighscore = "highscore";

        points_highscore1.SetActive(true);
        points_highscore2.SetActive(true);
        points_highscore3.SetActive(true);
        points_highscore4.SetActive(true);
        points_highscore5.SetActive(true);
        points_highscore6.SetActive(true);
        points_highscore7.SetActive(true);
        points_highscore8.SetActive(true);
        points_highscore9.SetActive(true);
        points_highscore10.SetActive(true);

        // Scores come from the ten keys that points.handleHighScore writes; keys never written
        // read as 0.
        points_highscore1.GetComponent<UILabel>().text = "[AF1c20]" + PlayerPrefs.GetInt("highscore1");
        points_highscore2.GetComponent<UILabel>().text = "[AF1c20]" + PlayerPrefs.GetInt("highscore2");
        points_highscore3.GetComponent<UILabel>().text = "[AF1c20]" + PlayerPrefs.GetInt("highscore3");
        points_highscore4.GetComponent<UILabel>().text = "[AF1c20]" + PlayerPrefs.GetInt("highscore4");
        points_highscore5.GetComponent<UILabel>().text = "[AF1c20]" + PlayerPrefs.GetInt("highscore5");
        points_highscore6.GetComponent<UILabel>().text = "[AF1c20]" + PlayerPrefs.GetInt("highscore6");
        points_highscore7.GetComponent<UILabel>().text = "[AF1c20]" + PlayerPrefs.GetInt("highscore7");
        points_highscore8.GetComponent<UILabel>().text = "[AF1c20]" + PlayerPrefs.GetInt("highscore8");
        points_highscore9.GetComponent<UILabel>().text = "[AF1c20]" + PlayerPrefs.GetInt("highscore9");
        points_highscore10.GetComponent<UILabel>().text = "[AF1c20]" + PlayerPrefs.GetInt("highscore10");
    }

    private void showAchievementList()
    {

        menu_about.collider.enabled = false;
        menu_gamecenter.collider.enabled = false;
        menu_play.collider.enabled = false;
        menu_achievements.collider.enabled = false;

        highscore_bg.SetActive(true);
        highscore_uberschrift.SetActive(true);

        String achievementstext = Localization.Localize("achievements");

        highscore_uberschrift.GetComponent<UILabel>().text = "[0182c4]" + achievementstext;
        highscore_label.SetActive(true);
        highscore_leftbutton.SetActive(true);
        highscore_rightbutton.SetActive(true);
        highscore_rightbutton.GetComponent<highscoreExternal>().achievementorhighscore = "achievements";

        // The highscore1..10 objects serve as the ten achievement rows here.
        highscore1.SetActive(true);
        highscore2.SetActive(true);
        highscore3.SetActive(true);
        highscore4.SetActive(true);
        highscore5.SetActive(true);
        highscore6.SetActive(true);
        highscore7.SetActive(true);
        highscore8.SetActive(true);
        highscore9.SetActive(true);
        highscore10.SetActive(true);


        String achievementnotdone = "[AF1c20]";
        String achievementdone = "[0ecd29]";

        // Each row uses the done colour when its stored flag is nonzero, and the not-done colour
        // when the flag is 0 or missing; the row text comes from ach1 to ach10.
        if (PlayerPrefs.GetInt("10000score") == 0)
        {
            highscore1.GetComponent<UILabel>().text = achievementnotdone + Localization.Localize("ach1");
        }
        else
        {
            highscore1.GetComponent<UILabel>().text = achievementdone + Localization.Localize("ach1");
        }

        if (PlayerPrefs.GetInt("100000score") == 0)
        {
            highscore2.GetComponent<UILabel>().text = achievementnotdone + Localization.Localize("ach2");
        }
        else
        {
            highscore2.GetComponent<UILabel>().text = achievementdone + Localization.Localize("ach2");
        }

        if (PlayerPrefs.GetInt("1000000score") == 0)
        {
            highscore3.GetComponent<UILabel>().text = achievementnotdone + Localization.Localize("ach3");
        }
        else
        {
            highscore3.GetComponent<UILabel>().text = achievementdone + Localization.Localize("ach3");
        }

        if (PlayerPrefs.GetInt("5000000score") == 0)
        {
            highscore4.GetComponent<UILabel>().text = achievementnotdone + Localization.Localize("ach4");
        }
        else
        {
            highscore4.GetComponent<UILabel>().text = achievementdone + Localization.Localize("ach4");
        }

        if (PlayerPrefs.GetInt("1000multiplier") == 0)
        {
            highscore5.GetComponent<UILabel>().text = achievementnotdone + Localization.Localize("ach5");
        }
        else
        {
            highscore5.GetComponent<UILabel>().text = achievementdone + Localization.Localize("ach5");
        }

        if (PlayerPrefs.GetInt("10000multiplier") == 0)
        {
            highscore6.GetComponent<UILabel>().text = achievementnotdone + Localization.Localize("ach6");
        }
        else
        {
            highscore6.GetComponent<UILabel>().text = achievementdone + Localization.Localize("ach6");
        }

        if (PlayerPrefs.GetInt("100000multiplier") == 0)
        {
            highscore7.GetComponent<UILabel>().text = achievementnotdone + Localization.Localize("ach7");
        }
        else
        {
            highscore7.GetComponent<UILabel>().text = achievementdone + Localization.Localize("ach7");
        }

        if (PlayerPrefs.GetInt("1000parsecs") == 0)
        {
            highscore8.GetComponent<UILabel>().text = achievementnotdone + Localization.Localize("ach8");
        }
        else
        {
            highscore8.GetComponent<UILabel>().text = achievementdone + Localization.Localize("ach8");
        }

        if (PlayerPrefs.GetInt("10000parsecs") == 0)
        {
            highscore9.GetComponent<UILabel>().text = achievementnotdone + Localization.Localize("ach9");
        }
        else
        {
            highscore9.GetComponent<UILabel>().text = achievementdone + Localization.Localize("ach9");
        }

        if (PlayerPrefs.GetInt("50000parsecs") == 0)
        {
            highscore10.GetComponent<UILabel>().text = achievementnotdone + Localization.Localize("ach10");
        }
        else
        {
            highscore10.GetComponent<UILabel>().text = achievementdone + Localization.Localize("ach10");
        }
    }

    private IEnumerator handleAbout()
    {
        // The zero-second wait still suspends the coroutine once before the about panel objects
        // are activated.
        yield return new WaitForSeconds(.0f);

        menu_label1.SetActive(true);
        menu_label2.SetActive(true);
        menu_button.SetActive(true);
        menu_bg.SetActive(true);
    }

    private void TouchPhaseEnded(Vector3 touch)
    {
        // A release over the scroll area raises JumpUp(false) only if no scroll drag is active;
        // the flag is cleared either way.
        ray = Camera.main.ScreenPointToRay(touch);
        RaycastHit hit;
        
        if ((Physics.Raycast(ray, out hit, 100f,layerMask)) && hit.collider != null)
        {
            if (hit.collider.gameObject.name.Equals("scroll"))
            {

                if (!leftsideisactive)
                {
                    JumpUp(false);
                }
                leftsideisactive = false;
            }
        }
    }

    private void TouchPhaseMoved(Vector3 touch)
    {
        ray = Camera.main.ScreenPointToRay(touch);
        RaycastHit hit;
        if ((Physics.Raycast (ray, out hit, 100f,layerMask)) && hit.collider != null)
        {
            if (hit.collider.gameObject.name.Equals("scroll"))
            {
                touchCurrentPosition = touch;
                // diff is positive when the pointer moves down the screen, and howManyTouch equals
                // 20 * diff / Screen.height. For example, a screen height of 1000 and a 100-pixel
                // upward move give -2, so a baseline of -1 becomes -3.
                float diff = touchStartPosition.y - touchCurrentPosition.y;

                Vector3 v = player.transform.localScale;
                float touchSensibility = 2;
                float howManyTouch = 10.0f * diff / (Screen.height) * touchSensibility;

                // Scaling happens only while the background is running; a zero diff changes
                // nothing.
                if (MoveBackground.run)
                {
                    if (diff > 0)
                    {
                        v.y = howManyTouch + oldScaleSize;
                        // Only results below -1 are applied; otherwise the scale stays as it is. v
                        // is then reused to hold the trail's fixed scale, and both trail widths
                        // copy the player's new y scale.
                        if (v.y < -1)
                        {
                            player.transform.localScale = v;
                            v.x = 0.2f;
                            v.z = 0.2f;
                            v.y = 0.9f;
                            trailrenderer.transform.localScale = v;
                            trailrenderer.GetComponent<TrailRenderer>().startWidth = player.transform.localScale.y;
                            trailrenderer.GetComponent<TrailRenderer>().endWidth = player.transform.localScale.y;
                        }
                    }
                    if(diff < 0)
                    {
                        v.y = howManyTouch + oldScaleSize;
                        if (v.y < -1)
                        {
                            player.transform.localScale = v;
                            v.x = 0.2f;
                            v.z = 0.2f;
                            v.y = 0.9f;
                            trailrenderer.transform.localScale = v;
                            trailrenderer.GetComponent<TrailRenderer>().startWidth = player.transform.localScale.y;
                            trailrenderer.GetComponent<TrailRenderer>().endWidth = player.transform.localScale.y;
                        }
                    }
                }
            }
        }   
    }

    void Update()
    {
		// iCade state is polled every frame, before either input mode runs.
		iCadeBinding.updateState ();
        if (MenuInGameControl.Instance.menuModeEnabled)
        {
            // Remembered so the first drag after leaving the menu can claim the scroll finger.
            wasInMenuBefore = true;
            // Touches are dispatched by phase; the Stationary and Canceled phases are ignored.
            foreach(Touch touch in Input.touches) { 
                touchMousePosition.x = touch.position.x;
                touchMousePosition.y = touch.position.y;
                touchMousePosition.z = 0;
                if(touch.phase == TouchPhase.Began)
                {
                    TouchPhaseBegan(touchMousePosition);
                }
                if(touch.phase == TouchPhase.Moved)
                {                 
                    TouchPhaseMoved(touchMousePosition);
                }
                if(touch.phase == TouchPhase.Ended)
                {
                    TouchPhaseEnded(touchMousePosition);
                }
            }
            
            // Mouse button 0 mirrors a single touch. On the press frame GetMouseButton is also
            // true, so Began and Moved both run in that frame.
            if (Input.GetMouseButtonDown(0))
            {
                touchMousePosition.x = Input.mousePosition.x;
                touchMousePosition.y = Input.mousePosition.y;
                touchMousePosition.z = 0;
                TouchPhaseBegan(touchMousePosition);
            }
            
            
            if (Input.GetMouseButtonUp(0))
            {
                touchMousePosition.x = Input.mousePosition.x;
                touchMousePosition.y = Input.mousePosition.y;
                touchMousePosition.z = 0;
                TouchPhaseEnded(touchMousePosition);
            }
            
            if (Input.GetMouseButton(0))
            {
                touchMousePosition.x = Input.mousePosition.x;
                touchMousePosition.y = Input.mousePosition.y;
                touchMousePosition.z = 0;
                TouchPhaseMoved(touchMousePosition);
            }
        }
        else
        {
            foreach(Touch touch in Input.touches) { 

                if(touch.phase == TouchPhase.Began)
                {
                    // Touches left of the screen's centre control scrolling, and the rest control
                    // jumping.
                    if (touch.position.x < Screen.width / 2f)
                    {
                        ScrollBegan(touch.fingerId, touch.position);

                    }
                    else
                    {
                        JumpBegan(touch.fingerId);
                    }
                }
                if(touch.phase == TouchPhase.Moved)
                { 
                    if (touch.position.x < Screen.width / 2f)
                    {
                        ScrollMoved(touch.fingerId, touch.position);
                        // After returning from the menu, a finger that is already down gets
                        // claimed here. ScrollMoved runs first and does nothing until that claim
                        // is made.
                        if (wasInMenuBefore)
                        {
                            wasInMenuBefore = false;
                            ScrollBegan(touch.fingerId, touch.position);
                        }
                    }
                    else
                    {

                    }
                }
                if(touch.phase == TouchPhase.Ended)
                {
                    // Both halves call ScrollEnded, which frees whichever side's ID matches, so a
                    // finger that crossed the centre still releases its side.
                    if (touch.position.x < Screen.width / 2f)
                    {
                        ScrollEnded(touch.fingerId, touch.position);
                    }
                    else
                    {
                        ScrollEnded(touch.fingerId, touch.position);
                    }
                }
            }
            
            // Mouse input uses finger ID 0; positions left of the screen's right edge go to the
            // scroll handlers.
            if (Input.GetMouseButtonDown(0))
            {
                if (Input.mousePosition.x < Screen.width)
                {
                    ScrollBegan(0, Input.mousePosition);
                }
                else
                {
                    JumpBegan(0);
                }
            }
            
            
            if (Input.GetMouseButtonUp(0))
            {
                if (Input.mousePosition.x < Screen.width)
                {
                    ScrollEnded(0, Input.mousePosition);
                }
                else
                {
                    JumpEnded(0);
                }
            }
            
            if (Input.GetMouseButton(0))
            {
                if (Input.mousePosition.x < Screen.width)
                {
                    ScrollMoved(0, Input.mousePosition);
                    if (wasInMenuBefore)
                    {
                        wasInMenuBefore = false;
                        ScrollBegan(0, Input.mousePosition);
                    }
                        
                }
                else
                {

                }
            }

            // The right button calls handleJumpUp on every frame it is held and handleJumpDown on
            // release.
            if(Input.GetMouseButtonDown(1) || Input.GetMouseButton(1))
            {
                Controls.Instance.handleJumpUp();
            }

            if(Input.GetMouseButtonUp(1))
            {
                Controls.Instance.handleJumpDown();
            }
        }
    }

    void JumpBegan(int fingerid)
    {
        // Only the first right-side finger is claimed, and others are ignored until it ends. The
        // ID is claimed even when the game is not running, but JumpUp(true) is raised only while
        // it runs.
        if (rightFingerID == -1)
        {
            rightFingerID = fingerid;
            if (MoveBackground.run)
            {
                JumpUp(true);
            }
        }
    }

    void JumpEnded(int fingerid)
    {
        // Only the finger that claimed the jump side can release it.
        if (rightFingerID == fingerid)
        {
            rightFingerID = -1;
            JumpUp(false);
        }
    }
    
    void ScrollBegan(int fingerid, Vector3 pos)
    {
        // Claims the left side for this finger and records the drag baseline, as TouchPhaseBegan
        // does for the scroll object.
        if (leftFingerID == -1)
        {
            leftFingerID = fingerid;
            touchStartPosition = pos;
            oldScaleSize = player.transform.localScale.y;
            leftsideisactive = true;
        }
    }
    
    void ScrollEnded(int fingerid, Vector3 pos)
    {
        // Frees the left side; JumpUp(false) fires here only if leftsideisactive was cleared since
        // the claim.
        if (leftFingerID == fingerid)
        {
            leftFingerID = -1;
            
            if (!leftsideisactive)
            {
                JumpUp(false);
            }
            leftsideisactive = false;
        }
        // Right-side fingers are also handled here, so releasing the jump finger raises
        // JumpUp(false) through this path.
        if(rightFingerID == fingerid)
        {
            rightFingerID = -1;
                JumpUp(false);
        }
    }
    
    void ScrollMoved(int fingerid, Vector3 pos)
    {
        // Only the finger that holds the left side drives scaling.
        if (leftFingerID == fingerid)
        {
            touchCurrentPosition = pos;
            float diff = touchStartPosition.y - touchCurrentPosition.y;
            
            Vector3 v = player.transform.localScale;
            float touchSensibility = 2;
            // Uses the same mapping as TouchPhaseMoved; e.g. a screen height of 800 and a
            // 200-pixel downward move give 5, so a baseline of -4 becomes 1.
            float howManyTouch = 10.0f * diff / (Screen.height) * touchSensibility;
            
            if (MoveBackground.run)
            {
                if (diff > 0)
                {
                    v.y = howManyTouch + oldScaleSize;
                    if (v.y < -1)
                    {
                        player.transform.localScale = v;
                        v.x = 0.2f;
                        v.z = 0.2f;
                        v.y = 0.9f;
                        trailrenderer.transform.localScale = v;
                        trailrenderer.GetComponent<TrailRenderer>().startWidth = player.transform.localScale.y;
                        trailrenderer.GetComponent<TrailRenderer>().endWidth = player.transform.localScale.y;
                    }
                    else
                    {
                        // A downward drag whose result is not below -1 snaps the player back to
                        // (1, -1, 1); in the example above, 1 is not below -1, so the snap
                        // applies.
                        v.x = 1;
                        v.z = 1;
                        v.y = -1;
                        player.transform.localScale = v;
                    }
                }
                // Upward drags apply only results below -1 and have no snap-back branch.
                if(diff < 0)
                {
                    v.y = howManyTouch + oldScaleSize;
                    if (v.y < -1)
                    {
                        player.transform.localScale = v;
                        v.x = 0.2f;
                        v.z = 0.2f;
                        v.y = 0.9f;
                        trailrenderer.transform.localScale = v;
                        trailrenderer.GetComponent<TrailRenderer>().startWidth = player.transform.localScale.y;
                        trailrenderer.GetComponent<TrailRenderer>().endWidth = player.transform.localScale.y;
                    }
                }
            }
        }
    }
    
}
