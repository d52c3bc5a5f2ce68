/*
 * Singleton that spawns the standalone how-to overlay under the Panel object, hides the pause
 * button and lets touch hit layers 8 and 9; howtoButton later destroys the clone and narrows the
 * mask again. On a first run it shows the overlay by itself.
 */
using UnityEngine;

public class howtoMenu : MonoBehaviour {
	
	public static howtoMenu Instance;
	public UISprite background;
	public UISprite grafik;
	public UISprite grafikStandalone;
	public UIImageButton pause;
	
	private int showHelp;
	
	public bool howtoActive;

	public howtoMenu () {
		Instance = this;
	}

	public void showHowToMenu () {
		
		UISprite a = (UISprite)Instantiate(grafikStandalone);
		a.transform.parent = GameObject.Find("Panel").transform;
		a.transform.localScale = new Vector3(880, 655, 1);
		a.transform.localPosition = new Vector3(0f, 0, 0f);
		a.gameObject.SetActive(true);
		
		pause.gameObject.SetActive(false);
		touchControl.Instance.setLayerMaskToTwo(8, 9);
	}
	
	// Use this for initialization
	void Start () {
		// GetInt returns 0 when the key is absent, so the overlay appears on its own only until
		// the key has been written as 100.
		this.showHelp = PlayerPrefs.GetInt("showHelp");
		if(this.showHelp == 0)
		{
			howtoActive = true;
			this.showHowToMenu();
			PlayerPrefs.SetInt("showHelp",100);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
