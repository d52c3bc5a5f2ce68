/*
 * Holds two label references; its Start and Update do nothing.
 */
using UnityEngine;

public class translateAbout : MonoBehaviour {

    public UILabel japanese;
    public UILabel chinese;

void Start () {
	
	}
	
	void Update () {
	
	}
}
