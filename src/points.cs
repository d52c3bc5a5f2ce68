/*
 * Tracks the score, lives and distance of a run in static fields that other scripts read and
 * write. Each frame, while the background runs and the player is alive, the score grows with the
 * multiplier and the label is refreshed. Once lives reach zero, the final score is saved and
 * checked for achievements. It is then inserted into a ten-entry stored high-score list, and the
 * death sequence starts. Start resets the statics, which would otherwise keep their values across
 * instances.
 */
using UnityEngine;
using System.Collections;

public class points : MonoBehaviour {

    /// <summary>
    /// Set by the constructor, so it refers to the most recently constructed instance.
    /// </summary>
    public static points Instance;

    public GUIText highscoretext;
    public static float score;
    public static float multiplier;
    public static int totalmeters;
    public UILabel scorelabel;

    public GameObject japanese;
    public GameObject chinese;

    public static bool dead;
    public static int oldTotalMeters;

    private string translatedMulti;
    private string translatedLife;

    private string lifes;

    private string language;

    public points()
    {
        Instance = this;
    }

    public static int lifecount = 3;

    /// <summary>
    /// multiplier is not reset here and keeps its previous value.
    /// </summary>
    void Start()
    {
        MoveBackground.scrollspeed = 5;
        lifecount = 3;
        totalmeters = 0;
        score = 0;
        oldTotalMeters = 0;
    }

    public int calculateTotalMeters()
    {
        // Distance is the player's local x minus the start offset; e.g. x 1250 with oldTotalMeters
        // 200 gives 1050.
        totalmeters = (int)GameObject.Find("Player").transform.localPosition.x - oldTotalMeters;
        return totalmeters;
    }

    IEnumerator deathsequence()
    {
        iTween.MoveTo(GameObject.Find("Main Camera"), new Vector3(GameObject.Find("Main Camera").transform.position.x,
                                                                GameObject.Find("Main Camera").transform.position.y,
                                                                GameObject.Find("Main Camera").transform.position.z + 3), 2);
        if (AudioController.IsPlaying("expander_15_final_lopped"))
        {
            musiccontrol.Instance.fadeOut();
        }

        pausedeathscreen.Instance.enablePauseMenu(true);

        dead = true;
        GameObject.Find("Player").collider.enabled = false;
        MoveBackground.scrollspeed = 5f;
        // Restoring three lives before the first yield stops Update from starting this coroutine
        // again on the next frame.
        lifecount = 3;
        yield return new WaitForSeconds(2);
    }

    private void handleHighScore(int score)
    {
        int[] highscores = new int[10];
        highscores[0] = PlayerPrefs.GetInt("highscore1");
        highscores[1] = PlayerPrefs.GetInt("highscore2");
        highscores[2] = PlayerPrefs.GetInt("highscore3");
        highscores[3] = PlayerPrefs.GetInt("highscore4");
        highscores[4] = PlayerPrefs.GetInt("highscore5");
        highscores[5] = PlayerPrefs.GetInt("highscore6");
        highscores[6] = PlayerPrefs.GetInt("highscore7");
        highscores[7] = PlayerPrefs.GetInt("highscore8");
        highscores[8] = PlayerPrefs.GetInt("highscore9");
        highscores[9] = PlayerPrefs.GetInt("highscore10");

        int index = -1;
        // Scanning from the bottom up leaves index at the highest position the score beats, and a
        // tie does not count. Keys never written read as 0.
        for (int i = 9; i >= 0; i--)
        {
            if (score > highscores[i])
            {
                index = i;
            }
        }
        if (index != -1)
        {
            // Entries from index down shift one place and the tenth is dropped; e.g.
            // [500,300,100,...] with 350 gives index 1 and [500,350,300,100,...].
            for (int i = 9; i > index; i--)
            {
                highscores[i] = highscores[i - 1];
            }
            highscores[index] = score;
        }
        PlayerPrefs.SetInt("highscore1", highscores[0]);
        PlayerPrefs.SetInt("highscore2", highscores[1]);
        PlayerPrefs.SetInt("highscore3", highscores[2]);
        PlayerPrefs.SetInt("highscore4", highscores[3]);
        PlayerPrefs.SetInt("highscore5", highscores[4]);
        PlayerPrefs.SetInt("highscore6", highscores[5]);
        PlayerPrefs.SetInt("highscore7", highscores[6]);
        PlayerPrefs.SetInt("highscore8", highscores[7]);
        PlayerPrefs.SetInt("highscore9", highscores[8]);
        PlayerPrefs.SetInt("highscore10", highscores[9]);
    }

    void Update()
    {
        if (MoveBackground.run && !dead)
        {
            // Score grows by 10 times the multiplier per second, so a multiplier of 3 held for 2
            // seconds adds 60.
            score += 10 * Time.deltaTime * multiplier;
            string translatedMulti = Localization.Localize("multi");
            string translatedLife = Localization.Localize("life");
            scorelabel.text = ((int)score) + "\n" + ((int)multiplier) + " " + translatedMulti + "\n" + lifecount + " " + translatedLife;
        }
        if (lifecount <= 0)
        {
            totalmeters = calculateTotalMeters();
            // The run's final score is stored under its own key, apart from the ranked list.
            PlayerPrefs.SetInt("highscore", (int)score);
            AchievementsManager.Instance.checkForScoreAchievement((int)score);
            AchievementsManager.Instance.checkForMultiplierAchievement();
            handleHighScore((int)score);
            StartCoroutine(deathsequence());
        }
    }
}
