/*
 * Singleton through which other scripts show or hide the assigned quit button; Instance is set in
 * the constructor, so the last one constructed wins.
 */
using UnityEngine;

public class handleQuitButton : MonoBehaviour {

	public static handleQuitButton Instance;
	
	public GameObject buttonquit;
	
	public handleQuitButton() {
        Instance = this;
    }

	public void showQuitButton () {
		buttonquit.SetActive(true);
	}
	
	public void hideQuitButton () {
		buttonquit.SetActive(false);
	}
}
