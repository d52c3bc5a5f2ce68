/*
 * Component whose Start and Update are empty; it does nothing.
 */
using UnityEngine;

public class sanitycheck : MonoBehaviour {

    void Start()
    {
    }

	
	void Update () {
	
	}
}
