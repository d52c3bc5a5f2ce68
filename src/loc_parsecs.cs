using UnityEngine;

public class loc_parsecs : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()
	{
		string parsecsString = Localization.Localize("parsecs");

    	// NGUI reads the bracketed hex as a colour code, so the unit word is tinted. The text is
    	// rebuilt on each enable.
    	this.GetComponent<UILabel>().text =  points.totalmeters + " [AF1c20]" + parsecsString;
	}
}
