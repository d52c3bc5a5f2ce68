/*
 * Quits the application on the press callback, whether pressed or released.
 */
using UnityEngine;

public class quitbutton : MonoBehaviour {

    void OnPress(bool isDown)
    {
        Application.Quit();
    }
}
