/*
 * Toggles between running and paused on each button press by flipping the shared MoveBackground
 * run and pause flags.
 */
using UnityEngine;

public class pausebutton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnPress(bool isDown) {
		// Only the press-down half acts, so a single tap toggles once.
		if (isDown) {
			if (MoveBackground.run) {
				//Sounds
				AudioController.Play("expander_buttonpress");
				musiccontrol.Instance.fadeOut();
				MoveBackground.run = false;
				MoveBackground.pause = true;
				pausedeathscreen.Instance.enablePauseMenu(false);
				GameObject.Find("Player").GetComponent<BoxCollider>().enabled = false;
			} else if (!MoveBackground.run) {
				AudioController.Play("expander_buttonpress");
				MoveBackground.run = true;
				MoveBackground.pause = false;
			}
		}
	}
}
