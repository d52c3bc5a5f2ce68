/*
 * Drives a two-bar transition. exitLoadingScreen, run at Start, slides the upper and lower bars
 * apart off screen over two seconds and then deactivates them; startloadingscreen slides them
 * together over one second, shows the loading label and loads the named level. Both directions use
 * the same closed and open positions, computed in local units from Screen.height.
 */
using UnityEngine;
using System.Collections;


public class loadingBars : MonoBehaviour {

	public static loadingBars Instance;
	
	public UISprite upper;
	public UISprite lower;
	
	public UILabel loading;
	
	public GameObject panel;
	
	public string lastloadedlevel;
		
	public loadingBars() {
        Instance = this;
    }

	// Use this for initialization
	void Start () {
		exitLoadingScreen();
	}
	
	/// <summary>
	/// The 1.2 second wait outlasts the one second closing tween, so the bars have met before the
	/// label appears and the level loads 0.2 seconds later. camdistance is static and survives the
	/// load, so it is reset to 3 first.
	/// </summary>
	IEnumerator showLoading(string nextlevelname) {
		yield return new WaitForSeconds(1.2f);
		loading.gameObject.SetActive(true);
		yield return new WaitForSeconds(.2f);
		
		cameraFollow.camdistance = 3f;
		
		Application.LoadLevel(nextlevelname);
	}
	
	IEnumerator hideBars(){
		yield return new WaitForSeconds(2f);
		upper.gameObject.SetActive(false);
		lower.gameObject.SetActive(false);
		
	}
	void showBars(){
		upper.gameObject.SetActive(true);
		lower.gameObject.SetActive(true);
	}
	public void exitLoadingScreen() {
		// Closed positions: with a height of 640, upper sits at 320 - 160 = 160 and lower at 320 -
		// 480 = -160; the open targets are 320 + 160 + 2 = 482 and 320 - 800 - 2 = -482.
		upper.transform.localPosition = new Vector3(0, Screen.height/2f-Screen.height/4f, 0);
		lower.transform.localPosition = new Vector3(0, Screen.height/2f-Screen.height/4f*3, 0);
		
		panel.SetActive(true);
		upper.gameObject.SetActive(true);
		lower.gameObject.SetActive(true);
		
		iTween.MoveTo(upper.gameObject, iTween.Hash("position", new Vector3(0, Screen.height/2f+Screen.height/4f+2, 0), "time", 2.0, "isLocal", true));
		iTween.MoveTo(lower.gameObject, iTween.Hash("position", new Vector3(0, Screen.height/2f-Screen.height/4f*5-2, 0), "time", 2.0, "isLocal", true));
		
		// The two second wait matches the opening tween, so the bars are deactivated only once
		// they are off screen.
		StartCoroutine(hideBars());
	}
	
	public void startloadingscreen(string nextlevelname) {
		
		showBars();
		
		upper.transform.localPosition = new Vector3(0, Screen.height/2f+Screen.height/4f+2, 0);
		lower.transform.localPosition = new Vector3(0, Screen.height/2f-Screen.height/4f*5-2, 0);
				
		panel.SetActive(true);
		upper.gameObject.SetActive(true);
		lower.gameObject.SetActive(true);
		
		iTween.MoveTo(upper.gameObject, iTween.Hash("position", new Vector3(0, Screen.height/2f-Screen.height/4f, 0), "time", 1.0, "isLocal", true));
		iTween.MoveTo(lower.gameObject, iTween.Hash("position", new Vector3(0, Screen.height/2f-Screen.height/4f*3, 0), "time", 1.0, "isLocal", true));
		
		StartCoroutine(showLoading( nextlevelname));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
