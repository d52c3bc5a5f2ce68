/*
 * On click, compares the inspector string exactly and case-sensitively against highscore and
 * achievements.
 */
using UnityEngine;

public class highscoreExternal : MonoBehaviour {

	public string achievementorhighscore;

	void OnClick () {
		
		if(achievementorhighscore.Equals("highscore")){
		}
		if(achievementorhighscore.Equals("achievements")){
		}
	}
}
