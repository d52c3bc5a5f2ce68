/*
 * Acts on press only and either restarts the run after a death or resumes from pause, choosing by
 * pausedeathscreen's pausefromdeath flag.
 */
using UnityEngine;
using System.Collections;

public class continueplayagainbutton : MonoBehaviour {

	void OnPress(bool isDown){
		if (isDown) 
		{
			if(pausedeathscreen.Instance.pausefromdeath == true){
				AudioController.Play("expander_buttonpress");
				MoveBackground.scrollspeed=5f;
				// Restart resets speed, lives to 3, distance, score and multiplier to their
				// starting values.
				points.lifecount = 3;
				
				points.totalmeters = 0;
				points.score = 0f;
				points.multiplier = 1f;
				
				// Records the player's current x, truncated to an int, as the new starting point
				// alongside the zeroed totals.
				points.oldTotalMeters = (int)GameObject.Find("Player").transform.localPosition.x;
				// Music is faded back in only if the track is still playing; this path never
				// starts it.
				if(AudioController.IsPlaying("expander_15_final_lopped")){
					musiccontrol.Instance.fadeIn();
				}
				MenuInGameControl.Instance.playAgain();
				pausedeathscreen.Instance.disablePauseMenu();
				MenuInGameControl.Instance.clearObstaclesFromOutside();
			}else if(pausedeathscreen.Instance.pausefromdeath == false){
				AudioController.Play("expander_buttonpress");
				pausedeathscreen.Instance.disablePauseMenu();
				MoveBackground.run = true;
				MoveBackground.pause = false;
				GameObject.Find("Player").GetComponent<BoxCollider>().enabled = true;
				if(AudioController.IsPlaying("expander_15_final_lopped")){
					musiccontrol.Instance.fadeIn();
				}
			}			
		}
	}
	
	IEnumerator restartLevel() {
		yield return new WaitForSeconds(1.4f);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
