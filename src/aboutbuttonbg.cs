/*
 * Click handler that closes the about screen: it plays the button sound, re-enables the colliders
 * of the four main menu buttons and hides the two about labels, the background and the back
 * button.
 */
using UnityEngine;

public class aboutbuttonbg : MonoBehaviour {

	public GameObject menu_panel;
	
	public GameObject menu_play;
	public GameObject menu_gamecenter;
	public GameObject menu_about;
	public GameObject menu_achievements;
	public GameObject label1;
	public GameObject label2;
	public GameObject background;
	public GameObject backbutton;


	// Use this for initialization
	void Start () {
	
	}
	void OnClick(){
		AudioController.Play("expander_buttonpress");
		// Same closing steps as aboutShowHowto's press handler, without opening the how-to
		// overlay.
		menu_about.collider.enabled=true;
		menu_gamecenter.collider.enabled=true;
		menu_play.collider.enabled=true;
		menu_achievements.collider.enabled=true;
		label1.SetActive(false);
		label2.SetActive(false);
		background.SetActive(false);
		backbutton.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
