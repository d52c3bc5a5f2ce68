/*
 * Dragging sets the player's y scale from the parent scroll bar's value.
 */
using UnityEngine;

public class scrollbar : MonoBehaviour {

    public GameObject player;

    void OnDrag(Vector2 delta)
    {
        Vector3 v = player.transform.localScale;
        // For example, a scrollValue of 0.5 gives 4.
        v.y = 6 * transform.parent.GetComponent<UIScrollBar>().scrollValue + 1;

        player.transform.localScale = v;
    }

}
