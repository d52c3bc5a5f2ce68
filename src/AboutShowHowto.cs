/*
 * Opens the how-to overlay through the howtoMenu singleton and closes the about screen,
 * re-enabling the colliders of the four main menu buttons and hiding both about labels, the
 * background and the back button.
 */
using UnityEngine;

public class aboutShowHowto : MonoBehaviour {
	
	public GameObject label1;
	public GameObject label2;
	public GameObject background;
	public GameObject backbutton;
	
	public GameObject menu_play;
	public GameObject menu_gamecenter;
	public GameObject menu_about;
	public GameObject menu_achievements;
	/// <summary>
	/// isDown is never checked, so these steps run on press and again on release.
	/// </summary>
	void OnPress(bool isDown){
		
		howtoMenu.Instance.showHowToMenu();
		howtoMenu.Instance.howtoActive = true;
		
		menu_about.collider.enabled=true;
		menu_gamecenter.collider.enabled=true;
		menu_play.collider.enabled=true;
		menu_achievements.collider.enabled=true;
		label1.SetActive(false);
		label2.SetActive(false);
		background.SetActive(false);
		backbutton.SetActive(false);
	}
}
