/*
 * Destroys its game object 20 seconds after Start, whatever else happens to it.
 */
using UnityEngine;
using System.Collections;

public class destroySpeedUp : MonoBehaviour {
	
	public destroySpeedUp () {
	
	}
		
	IEnumerator destroyme(){
		yield return new WaitForSeconds(20f);
		Destroy(this.gameObject);
	}
	
	void Start(){
		StartCoroutine(destroyme());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
