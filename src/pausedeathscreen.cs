/*
 * Singleton for the overlay shared by pausing and dying. enablePauseMenu shows score, distance,
 * background and both buttons, hides the pause button and records in pausefromdeath whether the
 * player died; continueplayagainbutton reads that flag to choose between restart and resume.
 * disablePauseMenu hides the overlay again and brings back the pause button.
 */
using UnityEngine;

public class pausedeathscreen : MonoBehaviour {
	
	public static pausedeathscreen Instance;
	
	public bool pausefromdeath;
	
	public UILabel score;
	public UILabel continueplayagain;
	public UILabel parsecs;
	public UILabel menubutton;

	public UISprite background;
	public UIImageButton continuebutton;
	public UIImageButton menu;
	public UIImageButton pause;
			
	public GameObject japanese;
	public GameObject chinese;
	
	public pausedeathscreen() {
        Instance = this;
    }	
	
	public void enablePauseMenu(bool playerdied){
		if(playerdied == true){
			pausefromdeath = true;
			score.gameObject.SetActive(true);
			parsecs.gameObject.SetActive(true);
			points.Instance.calculateTotalMeters();
			// The two branches differ only in the flag and the button text, which is localized
			// from the playagain or resume key.
			string playagainString = Localization.Localize("playagain");
			continueplayagain.text = playagainString;
			background.gameObject.SetActive(true);
			continuebutton.gameObject.SetActive(true);
			menu.gameObject.SetActive(true);
			pause.gameObject.SetActive(false);
		}else if(playerdied == false){
			pausefromdeath = false;
			score.gameObject.SetActive(true);
			parsecs.gameObject.SetActive(true);
			points.Instance.calculateTotalMeters();
			string resumeString = Localization.Localize("resume");
			continueplayagain.text = resumeString;
			background.gameObject.SetActive(true);
			continuebutton.gameObject.SetActive(true);
			menu.gameObject.SetActive(true);
			pause.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Leaves pausefromdeath unchanged; only the next enablePauseMenu call sets it again.
	/// </summary>
	public void disablePauseMenu(){
		
		score.gameObject.SetActive(false);
		parsecs.gameObject.SetActive(false);
		background.gameObject.SetActive(false);
		continuebutton.gameObject.SetActive(false);
		menu.gameObject.SetActive(false);
		pause.gameObject.SetActive(true);
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
