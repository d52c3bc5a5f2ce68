/*
 * A pickup that, when any collider enters its trigger, adds one to the shared multiplier, reports
 * it to AchievementsManager, slides 2 units along -z, then half a second later moves to twice its
 * height.
 */
using UnityEngine;
using System.Collections;


public class coinrotate : MonoBehaviour {
	Transform player;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator riseAfterSlide(){
		yield return new WaitForSeconds(0.5f);
		Vector3 pos = transform.position;
		// Doubling y means a coin at 1.5 rises to 3, while one at 0 stays put.
		pos.y *= 2;
		iTween.MoveTo(gameObject, pos, 0.5f);
		yield return new WaitForSeconds(1f);
	}

	void OnTriggerEnter(Collider other){
		points.multiplier +=1; 
		
		Vector3 targetpoint = transform.position;
		targetpoint.z-=2f;
				
		iTween.MoveTo(gameObject, targetpoint, 0.5f);
		
		StartCoroutine(riseAfterSlide());
		
		AchievementsManager.Instance.addMultiplier();
		
		// Removing the collider stops a later contact from counting the same coin again.
		Destroy(gameObject.collider);
	}
}
