/*
 * Tracks three achievement ladders and records each unlocked step as a PlayerPrefs flag set to 1.
 * The ladders are distance reached, polled every frame in Update from
 * points.Instance.calculateTotalMeters; multipliers collected, counted by addMultiplier and judged
 * by checkForMultiplierAchievement; and a single score passed to checkForScoreAchievement. Start
 * reads the distance step and the multiplier total back from PlayerPrefs, so progress carries over
 * between sessions.
 */
using UnityEngine;

public class AchievementsManager : MonoBehaviour {

    public static AchievementsManager Instance;

    /// <summary>
    /// Distance ladder position: 0 for none, 1 past 1000, 2 past 10000, 3 past 50000. At 3, Update
    /// stops polling the distance.
    /// </summary>
    private int parsecsState;
    private int totalCollectedMultipliers;

    public AchievementsManager()
    {
        Instance = this;
    }
    
    void Awake()
    {
    }

    void OnReportScoreFinished(string id)
    {
        Debug.Log("score finished: " + id);
    }
    void OnReportScoreFailed(string id)
    {
        Debug.Log("score failed: " + id);
    }
    void OnReportAchievementFinished(string id)
    {
        Debug.Log("achievement finished: " + id);
    }
    void OnReportAchievementFailed(string id)
    {
        Debug.Log("achievement failed: " + id);
    }

	void Start () {
        parsecsState = PlayerPrefs.GetInt("parsecsState");
        totalCollectedMultipliers = PlayerPrefs.GetInt("totalCollectedMultipliers");
	}

    public void addMultiplier()
    {
        // Only the in-memory count changes here; the total is written to PlayerPrefs when
        // checkForMultiplierAchievement runs.
        totalCollectedMultipliers++;
    }

    public void checkForMultiplierAchievement()
    {
        PlayerPrefs.SetInt("totalCollectedMultipliers", totalCollectedMultipliers);

        int one = PlayerPrefs.GetInt("1000multiplier");
        int ten = PlayerPrefs.GetInt("10000multiplier");
        int hundred = PlayerPrefs.GetInt("100000multiplier");

        // At most one branch runs per call, and a higher branch also sets the lower flags. For
        // example, a total of 12000 with the 10000 flag unset sets both the 1000 and 10000 flags.
        if (totalCollectedMultipliers >= 1000 && totalCollectedMultipliers < 10000 && one == 0)
        {
            PlayerPrefs.SetInt("1000multiplier", 1);
        }
        else if(totalCollectedMultipliers >= 10000 && totalCollectedMultipliers < 100000 && ten == 0)
        {
            PlayerPrefs.SetInt("1000multiplier", 1);
            PlayerPrefs.SetInt("10000multiplier", 1);
        }
        else if (totalCollectedMultipliers >= 100000 && hundred == 0)
        {
            PlayerPrefs.SetInt("1000multiplier", 1);
            PlayerPrefs.SetInt("10000multiplier", 1);
            PlayerPrefs.SetInt("100000multiplier", 1);
        }
        
    }

    public void checkForScoreAchievement(int score)
    {
        // Each range sets its own flag plus every lower one, so a score of 2000000 sets
        // 10000score, 100000score and 1000000score. Scores below 10000 set nothing.
        if (score >= 10000 && score < 100000)
        {
            PlayerPrefs.SetInt("10000score", 1);
        }
        else if (score >= 100000 && score < 1000000)
        {
            PlayerPrefs.SetInt("10000score", 1);
            PlayerPrefs.SetInt("100000score", 1);
        }
        else if (score >= 1000000 && score < 5000000)
        {
            PlayerPrefs.SetInt("10000score", 1);
            PlayerPrefs.SetInt("100000score", 1);
            PlayerPrefs.SetInt("1000000score", 1);
        }
        else if (score >= 5000000)
        {
            PlayerPrefs.SetInt("10000score", 1);
            PlayerPrefs.SetInt("100000score", 1);
            PlayerPrefs.SetInt("1000000score", 1);
            PlayerPrefs.SetInt("5000000score", 1);
        }
    }
	
	void Update () {
        if (parsecsState < 3)
        {
            int parsecs = points.Instance.calculateTotalMeters();

            // These are separate ifs, not else-ifs, so one frame can climb several steps. A
            // distance of 60000 at state 0 passes through 1, 2 and 3 and sets all three flags.
            if (parsecs > 1000 && parsecsState == 0)
            {
                PlayerPrefs.SetInt("parsecsState", 1);
                PlayerPrefs.SetInt("1000parsecs", 1);

                parsecsState = 1;
            }
            if (parsecs > 10000 && parsecsState == 1)
            {
                parsecsState = 2;
                PlayerPrefs.SetInt("parsecsState", 2);
                PlayerPrefs.SetInt("10000parsecs", 1);
            }
            if (parsecs > 50000 && parsecsState == 2)
            {
                parsecsState = 3;
                PlayerPrefs.SetInt("parsecsState", 3);
                PlayerPrefs.SetInt("50000parsecs", 1);
            }
        }
        
	}
}
