/*
 * Places the scroll hint label a quarter of the way across and the jump hint label three quarters
 * across, both at minus half the screen height; a 960 by 640 screen gives x 240 and 720 at y -320.
 */
using UnityEngine;

public class movestufftopositioningui : MonoBehaviour {
	
	public UILabel scrolllabel;
	public UILabel jumplabel;
	
	// Use this for initialization
	void Start () {
		Debug.Log ("width: " + Screen.width );
		Debug.Log ("relative size: " + scrolllabel.relativeSize);
		scrolllabel.transform.localPosition = new Vector3(Screen.width/4f, Screen.height/2f*-1, 0);
		Debug.Log(scrolllabel.transform.localPosition);
		jumplabel.transform.localPosition = new Vector3(Screen.width/4f+Screen.width/2f, Screen.height/2f*-1, 0);
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
