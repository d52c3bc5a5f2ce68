using UnityEngine;

public class menurun : MonoBehaviour {
	
	public GameObject player;
	
	// Use this for initialization
	void Start () {
		MoveBackground.run = true;
		cameraFollow.camdistance = 5f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Forces the player's y scale to 2 each frame, after any change made during Update.
	/// </summary>
	void LateUpdate(){
		Vector3 desiredscale = player.transform.localScale;
		desiredscale.y = 2f;
		player.transform.localScale = desiredscale;
	}
}
