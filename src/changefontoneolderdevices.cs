/*
 * On screens under 500 pixels tall, swaps five labels to the smaller font and calls
 * MakePixelPerfect on each so its size is recomputed for that font; taller screens keep their
 * fonts.
 */
using UnityEngine;

public class changefontoneolderdevices : MonoBehaviour {
	
	public UILabel continueLabel;
	public UILabel menuLabel;
	public UILabel scoreLabel;
	public UILabel aboutlabel;
	public UILabel backLabel;

	public UIFont smallfont;
	
	// Use this for initialization
	void Start () {
		// Checked once at Start, so a later change in resolution is not picked up.
		if(Screen.height<500){
			Debug.Log("low resolution");
			continueLabel.font = smallfont;			
			continueLabel.MakePixelPerfect();
		
			menuLabel.font = smallfont;	
			menuLabel.MakePixelPerfect();
			
			scoreLabel.font = smallfont;			
			scoreLabel.MakePixelPerfect();
						
			aboutlabel.font = smallfont;			
			aboutlabel.MakePixelPerfect();
			
			backLabel.font = smallfont;			
			backLabel.MakePixelPerfect();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
