using UnityEngine;

public class loc_points : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()
	{
		string pointsString = Localization.Localize("points");

    	// The int cast drops the fraction, so 12.9 shows as 12.
    	this.GetComponent<UILabel>().text = (int)points.score + " [0182c4]" + pointsString;
	}
}
