/*
 * Moves the game between the start menu and a run by tweening the camera container, the cylinder
 * and the menu items with iTween, and by resetting the shared points and MoveBackground statics.
 * menuOutPlayerIn leads into a run through movecylinderAndStartGame, menuInPlayerOut returns to
 * the menu, and playAgain restarts a run in place. MoveBackground and Controls read
 * menuModeEnabled: while it is true, new level blocks come only from the first three prefabs and
 * keyboard and iCade input is ignored.
 */
using UnityEngine;
using System.Collections;

public class MenuInGameControl : MonoBehaviour
{

    public static MenuInGameControl Instance;

    public GameObject scrollControl;
    public GameObject jumpControl;
    public GameObject player;
    public GameObject pause;
    public GameObject score;
    public GameObject cylinder;
    public GameObject menuitems;
    /// <summary>
    /// Starts true, so the first recycled blocks and input polling behave as in the menu until
    /// clearObstacles clears it.
    /// </summary>
    public bool menuModeEnabled = true;

    public MenuInGameControl()
    {
        Instance = this;
    }
    public void playAgain()
    {
        iTween.MoveTo(GameObject.Find("MainCamContainer"), new Vector3(-7.5f, 0, -8.7f), 2f);
        iTween.RotateTo(GameObject.Find("MainCamContainer"), new Vector3(0f, 34, 0f), 2f);

        // Same reset as at game start: three lives, zero distance and zero score. The collider is
        // turned back on only two seconds later.
        points.lifecount = 3;
        points.totalmeters = 0;
        points.score = 0;
        points.multiplier = 1f;
        points.dead = false;
        player.transform.parent.transform.localScale = new Vector3(1f, -1f, 1f);
        player.transform.localScale = new Vector3(1f, 1f, 1f);

        StartCoroutine(enablePlayerCollider());

    }

    IEnumerator enablePlayerCollider()
    {
        yield return new WaitForSeconds(2f);
        player.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    void Start()
    {
        // The background keeps scrolling behind the menu, while the pause and score UI stay hidden
        // until a run begins.
        MoveBackground.run = true;
        MoveBackground.pause = false;
        pause.SetActive(false);
        score.SetActive(false);
    }

    // Function used for start menu transitions
    IEnumerator movecylinderAndStartGame()
    {
        // Timeline after the menu is left: a 1.5 s wait, then the cylinder tweens to its local
        // origin over 2 s while clearObstacles runs. After 2 s more, the input layer mask becomes
        // 8, the run UI replaces the menu and the stats are reset.
        yield return new WaitForSeconds(1.5f);
        musiccontrol.Instance.fadeIn();
        Hashtable cylinderMovement = iTween.Hash("position", new Vector3(0, 0, 0), "time", 2f, "islocal", true);
        iTween.MoveTo(cylinder, cylinderMovement);
        StartCoroutine(clearObstacles());
        yield return new WaitForSeconds(2f);
        touchControl.Instance.setLayerMaskTo(8);
        pause.SetActive(true);
        score.SetActive(true);
        menuitems.SetActive(false);
        points.lifecount = 3;
        points.totalmeters = 0;
        points.score = 0;
        points.multiplier = 1f;
        points.dead = false;
    }

    public void clearObstaclesFromOutside()
    {
        StartCoroutine(clearObstacles());
    }

    // Function used for the clear obstacles coroutine
    IEnumerator clearObstacles()
    {
        // For one second the scroll speed is 100, so roughly 100 units of level pass and are
        // rebuilt from the three menu blocks. Then speed 5 resumes, menu mode ends and the
        // player's collider is re-enabled.
        menuModeEnabled = true;
        MoveBackground.scrollspeed = 100;
        yield return new WaitForSeconds(1f);
        MoveBackground.scrollspeed = 5f;
        menuModeEnabled = false;
        player.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    public void menuOutPlayerIn()
    {
        Hashtable hashtable = iTween.Hash("position", new Vector3(0, 0, -50), "time", 3f, "islocal", true);
        iTween.MoveTo(menuitems, hashtable);

        StartCoroutine(movecylinderAndStartGame());
    }

    // Function used to move back in the cylinder 
    IEnumerator movecylinderOut()
    {
        yield return new WaitForSeconds(.5f);
        Hashtable cylinderMovement = iTween.Hash("position", new Vector3(0, 0, 10), "time", 2f, "islocal", true);
        iTween.MoveTo(cylinder, cylinderMovement);
    }

    public void menuInPlayerOut()
    {
        // destroy all speed ups
        Object[] objs = GameObject.FindObjectsOfType(typeof(GameObject));
        // Scans every GameObject in the scene and destroys spawned speed-up clones, so none remain
        // when the menu returns.
        foreach (GameObject g in objs)
        {
            if (g.name.Equals("SpeedUp(Clone)"))
            {
                Destroy(g);
            }
        }

        //// pause deactivate

        pausedeathscreen.Instance.disablePauseMenu();

        // The collider is switched off so the player cannot be hit while the menu is shown.
        player.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
        iTween.MoveTo(GameObject.Find("MainCamContainer"), new Vector3(-7.5f, 0, -8.7f), 2f);
        iTween.RotateTo(GameObject.Find("MainCamContainer"), new Vector3(0f, 34, 0f), 2f);

        StartCoroutine(movecylinderOut());
        player.transform.parent.transform.localScale = new Vector3(1f, -1f, 1f);
        player.transform.localScale = new Vector3(1f, 1f, 1f);

        menuitems.SetActive(true);
        Hashtable hashtable = iTween.Hash("position", new Vector3(-0.2f, 0, -3.5f), "time", 3f, "islocal", true);
        iTween.MoveTo(menuitems, hashtable);

        MoveBackground.run = true;
        MoveBackground.pause = false;

        touchControl.Instance.setLayerMaskTo(9);

        pause.SetActive(false);
        score.SetActive(false);

        // move past obstacles
        StartCoroutine(movePastObstacles());

        // show the quit button
        handleQuitButton.Instance.showQuitButton();
    }

    IEnumerator movePastObstacles()
    {
        // Unlike clearObstacles, this leaves menuModeEnabled true and the collider off, so the
        // level keeps using menu blocks until a new run starts.
        menuModeEnabled = true;
        MoveBackground.scrollspeed = 100;
        yield return new WaitForSeconds(1f);
        MoveBackground.scrollspeed = 5f;

    }
    
    void Update()
    {

    }
}
