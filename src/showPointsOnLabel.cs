/*
 * On start, shows the run's distance plus this object's x offset from the player as colour-tagged
 * parsecs text.
 */
using UnityEngine;

public class showPointsOnLabel : MonoBehaviour {

    private UILabel label;
    private Transform player;

    void Start()
    {
        label = gameObject.GetComponent<UILabel>();
        player = GameObject.Find("Player").transform;

        int parsecs = points.Instance.calculateTotalMeters() + ((int)transform.position.x - (int)player.position.x);

        label.text = "[e4e5e5]" + parsecs + " PARSECS";
    }

}
