/*
 * Moves the attached camera to one of five preset poses, tweening position and rotation over two
 * seconds with iTween, and tells cameraFollow which follow distance to ease to. Poses are kept in
 * two parallel lists filled in Awake, so translateTheCam must not run before Awake or the list
 * index fails.
 */
using UnityEngine;
using System.Collections.Generic;

public class camTransition : MonoBehaviour {
	
	public static camTransition Instance;
	
	
	private int listcounter;
	private int lastlistcounter;
	
	private Vector3 position1 = new Vector3(-7.5f, 0, -8.7f);
	private Vector3 position2 = new Vector3(-10, 0, -5);
	private Vector3 position3 = new Vector3(-7.5f, 0, -8.7f);
	private Vector3 position4 = new Vector3(-7.5f, 0, -8.7f);
	private Vector3 position5 = new Vector3(-7.5f, 0, -8.7f);
	
	private Vector3 rotation1 = new Vector3(0,34,0);
	private Vector3 rotation2 = new Vector3(0,57,270);
	private Vector3 rotation3 = new Vector3(0,34,180);
	private Vector3 rotation4 = new Vector3(0,35,320);
	private Vector3 rotation5 = new Vector3(0,35,195);
	
	private List<Vector3> positions = new List<Vector3>();
	private List<Vector3> rotations = new List<Vector3>();
	
	public camTransition() {
		Instance = this;
	}

	void Awake(){
		positions.Add(position1);
		positions.Add(position2);
		positions.Add(position3);
		positions.Add(position4);
		positions.Add(position5);
		
		rotations.Add(rotation1);
		rotations.Add(rotation2);
		rotations.Add(rotation3);
		rotations.Add(rotation4);
		rotations.Add(rotation5);
	}

	public void translateTheCam(){
		// The int overload of Random.Range excludes its maximum, so picks are 0 to 4. The loop
		// redraws until the pick differs from the previous one, so no pose repeats twice in a row;
		// lastlistcounter starts at 0, so the first call never picks pose 0.
		listcounter = Random.Range(0,5);
		
		while(listcounter==lastlistcounter){
			listcounter = Random.Range(0,5);
		}
		lastlistcounter = listcounter;
		
		iTween.MoveTo(gameObject, positions[listcounter], 2f);
		iTween.RotateTo(gameObject, rotations[listcounter], 2f); 
		
		// Pose 1 is the only one with a different position, and it gets a follow distance of 4
		// instead of 3.
		if(listcounter==1){
			cameraFollow.Instance.changedistanceto(4f);
		}else{
			cameraFollow.Instance.changedistanceto(3f);
		}
		
		listcounter++;
		
		if(listcounter==positions.Count){
			listcounter = 0;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
