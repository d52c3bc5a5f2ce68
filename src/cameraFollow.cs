/*
 * Keeps the camera camdistance units behind the player on the x axis each LateUpdate, leaving y
 * and z alone. camdistance is static, so other scripts set it directly, and changedistanceto eases
 * it over two seconds through iTween callbacks to UpdateDistance.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour {
	
	public static cameraFollow Instance;
	
    public Transform player;
	public static float camdistance;

	public cameraFollow(){
		
			Instance = this;		
		
	}

	public void changedistanceto(float newdistance){
		iTween.ValueTo(this.gameObject, iTween.Hash("from", camdistance, "to", newdistance, "time", 2.0, "onUpdate", "UpdateDistance" ) );
	}

    // Use this for initialization
    void Start()
    {
        camdistance = 3;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void LateUpdate()
    {
        Vector3 pos = transform.position;
        pos.x = player.position.x - camdistance;
        transform.position = pos;
    }
	
	/// <summary>
	/// iTween calls this by name every frame with the interpolated value, which replaces the
	/// distance rather than adding to it.
	/// </summary>
	private void UpdateDistance( float addToDistance ) {
        camdistance = addToDistance;
    }

}
