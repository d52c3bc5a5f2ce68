/*
 * Acts on press only: plays the button sound and has MenuInGameControl switch back to the menu.
 */
using UnityEngine;

public class backtomenubutton : MonoBehaviour {
	
	void OnPress(bool isDown){
		if (isDown)
		{
			AudioController.Play("expander_buttonpress");
			MenuInGameControl.Instance.menuInPlayerOut();
		}
	}
}
