/*
 * Click handler that closes the high score view: it resets the scroll panel, restores clicks on
 * the four main menu buttons and deactivates the background, heading, both paging buttons and all
 * ten name and points rows.
 */
using UnityEngine;

public class closeHighscore : MonoBehaviour {

	public GameObject menu_about;
	public GameObject menu_gamecenter;
	public GameObject menu_play;
	public GameObject menu_achievements;

	public GameObject highscore_bg;
	public GameObject highscore_label;
	public GameObject highscore_uberschrift;
	public GameObject highscore_leftbutton;
	public GameObject highscore_rightbutton;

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
	
	public GameObject scrollpanel;

	void OnClick () {
		AudioController.Play("expander_buttonpress");
		
		// Position and clip range are reset together, so any scrolling done while the view was
		// open is undone and the next opening shows the same fixed window. Moving the panel alone
		// would leave the clip window out of step with the content.
		scrollpanel.transform.localPosition = new Vector3(0f,0f,0f);
		// In NGUI clipRange holds the clip centre x and y followed by its width and height.
		scrollpanel.GetComponent<UIPanel>().clipRange = new Vector4(0f, 97.6f, 799.12f, 343.2f);
				
		// Restores clicks on the main menu buttons now that the overlay is going away.
		menu_about.collider.enabled=true;
		menu_gamecenter.collider.enabled=true;
		menu_play.collider.enabled=true;
		menu_achievements.collider.enabled=true;
		
		highscore_bg.SetActive(false);
		highscore_label.SetActive(false);
		highscore_uberschrift.SetActive(false);
		highscore_rightbutton.SetActive(false);
		
		// Each of the ten rows has a separate name object and points object, and each is hidden
		// one by one.
		highscore1.SetActive(false);
		highscore2.SetActive(false);
		highscore3.SetActive(false);
		highscore4.SetActive(false);
		highscore5.SetActive(false);
		highscore6.SetActive(false);
		highscore7.SetActive(false);
		highscore8.SetActive(false);
		highscore9.SetActive(false);
		highscore10.SetActive(false);
		
		points_highscore1.SetActive(false);
		points_highscore2.SetActive(false);
		points_highscore3.SetActive(false);
		points_highscore4.SetActive(false);
		points_highscore5.SetActive(false);
		points_highscore6.SetActive(false);
		points_highscore7.SetActive(false);
		points_highscore8.SetActive(false);
		points_highscore9.SetActive(false);
		points_highscore10.SetActive(false);
		
		highscore_leftbutton.SetActive(false);
	}
}
