/*
 * Dismisses the how-to overlay: on press it hides the clone's sprite, and on release it sets the
 * touch mask back to layer 9, destroys the clone and clears howtoMenu's active flag.
 */
using UnityEngine;


public class howtoButton : MonoBehaviour {

	public UISprite background;
	public GameObject img;
	public UIImageButton pause;

	void OnPress (bool isDown) {
		if(isDown){
			img = GameObject.Find("howtoStandalone(Clone)");
			img.GetComponent<UISprite>().enabled = false;
		}
		
		if(!isDown){
			touchControl.Instance.setLayerMaskTo(9);
			img = GameObject.Find("howtoStandalone(Clone)");
			img.SetActive(false);
			Destroy(img);
			
			howtoMenu.Instance.howtoActive = false;
		}
	}
}
