using UnityEngine;

public class gamecenterstarter : MonoBehaviour {

	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
