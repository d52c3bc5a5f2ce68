/*
 * Turns on GL wireframe drawing before this camera renders and turns it off afterwards.
 */
using UnityEngine;

public class wireframe : MonoBehaviour {

    void OnPreRender()
    {
        GL.wireframe = true;
    }
    void OnPostRender()
    {
        GL.wireframe = false;
    }
}
