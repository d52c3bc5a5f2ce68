/*
 * Forwards every press and release of this widget to handlers of the JumpUp event, which subscribe
 * through the Instance singleton.
 */
using UnityEngine;

public class jumpbutton : MonoBehaviour {

	public static jumpbutton Instance;
	
	public delegate void OnPlayerJump(bool isDown);
    public event OnPlayerJump JumpUp;
	
    public jumpbutton()
    {
        Instance = this;
    }

	void OnPress(bool isDown){
		JumpUp(isDown);
		
	}
}
