using UnityEngine;

public class labelsfollowmenu : MonoBehaviour {

	public Transform menuToFollow;

	private Vector3 pos;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// After the menu has moved, pins this object at z 0.7, offset 0.3 right and 0.1 down from the
	/// menu.
	/// </summary>
	void LateUpdate() {
		pos = menuToFollow.position;
		pos.z = .7f;
		pos.x +=.3f;
		pos.y +=-.1f;
		transform.position = pos;
	}
}
