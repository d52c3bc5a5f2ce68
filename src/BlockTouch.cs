/*
 * Handles the player's collisions. Touching an object named "Cube" costs one life, shakes the
 * camera and starts a blink during which further damage is ignored. Touching a "SpeedUp(Clone)"
 * raises the shared scroll speed and triggers a camera move. canBeDamaged is the shared gate: the
 * trigger handlers clear it and only the blinkPlayer coroutine sets it back. Shake only records
 * the camera's rest pose and an intensity; Update applies and decays the jitter each frame.
 */
using UnityEngine;
using System.Collections;

public class BlockTouch : MonoBehaviour {

    public GameObject background;
    public GameObject rolle;

    private float shake_intensity = 0f;
    private float shake_decay;
    private Transform cam;
    private Vector3 originPosition;
    private Quaternion originRotation;

    /// <summary>
    /// False while the post-hit blink runs, so OnTriggerEnter and OnTriggerStay cannot take more
    /// than one life per hit.
    /// </summary>
    private bool canBeDamaged;

    void Start()
    {
        // Resets the shared score multiplier to 1 whenever this component starts.
        points.multiplier = 1.0f;

        canBeDamaged = true;

        cam = GameObject.Find("Main Camera").transform;
    }

    /// <summary>
    /// Copies rolle's current material colour and sets alpha to 1 or 0.5, keeping its RGB.
    /// </summary>
    private Color checkColor(bool fullcolor)
    {
        if (fullcolor)
        {
            Color col = rolle.renderer.material.color;
            col.a = 1;
            return col;
        }
        else
        {
            Color col = rolle.renderer.material.color;
            col.a = 0.5f;
            return col;
        }
    }

    /// <summary>
    /// Eighteen waits of 0.23895 s (about 4.3 s) alternate the player between half and full
    /// opacity, ending opaque. Damage is re-enabled only after the last step.
    /// </summary>
    IEnumerator blinkPlayer()
    {
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(false);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(true);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(false);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(true);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(false);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(true);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(false);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(true);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(false);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(true);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(false);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(true);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(false);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(true);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(false);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(true);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(false);
        yield return new WaitForSeconds(0.23895f);
        rolle.renderer.material.color = checkColor(true);
        canBeDamaged = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Equals("Cube") && canBeDamaged)
        {
            points.lifecount--;
            Shake();
            canBeDamaged = false;
            AudioController.Play("newsounds_bounce4", 1.0f, 0, 0);
            StartCoroutine(blinkPlayer());
        }

        if (other.gameObject.name.Equals("SpeedUp(Clone)"))
        {
            MoveBackground.scrollspeed += 0.5f;
            AudioController.Play("expander_wooosh", 1.0f, 0, 0);
            camTransition.Instance.translateTheCam();
        }
    }

    /// <summary>
    /// Repeats the damage check, so a player still inside a Cube when the blink ends loses another
    /// life without having to leave and re-enter.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name.Equals("Cube") && canBeDamaged)
        {
            points.lifecount--;
            Shake();
            canBeDamaged = false;
            AudioController.Play("newsounds_bounce4", 1.0f, 0, 0);
            StartCoroutine(blinkPlayer());
        }
    }

    /// <summary>
    /// Runs the scroll speed at half its boosted value for one second, then at the full boost. From
    /// 5 it sets 2.75, waits, then sets 5.5.
    /// </summary>
    IEnumerator gateAction()
    {
        float newspeed = MoveBackground.scrollspeed + 0.5f;
        MoveBackground.scrollspeed = newspeed / 2;
        camTransition.Instance.translateTheCam();
        yield return new WaitForSeconds(1f);

        AudioController.Play("expander_wooosh", 1.0f, 0, 0);
        MoveBackground.scrollspeed = newspeed;

    }

    void Shake()
    {
        originPosition = cam.localPosition;
        originRotation = cam.localRotation;
        // With 0.002 subtracted per frame, an intensity of 0.3 lasts about 150 frames, so the
        // shake's length depends on frame rate.
        shake_intensity = .3f;
        shake_decay = 0.002f;
    }

    void Update()
    {
        if (shake_intensity > 0)
        {
            // Offsets are drawn around the stored rest pose, not the current one, so the jitter
            // does not drift.
            cam.localPosition = originPosition + Random.insideUnitSphere * shake_intensity;
            cam.localRotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity, shake_intensity) * .2f, originRotation.y + Random.Range(-shake_intensity, shake_intensity) * .2f, originRotation.z + Random.Range(-shake_intensity, shake_intensity) * .2f, originRotation.w + Random.Range(-shake_intensity, shake_intensity) * .2f);
            shake_intensity -= shake_decay;
            // Once intensity drops below zero, the rest pose is restored and the outer check stops
            // further updates.
            if (shake_intensity < 0)
            {
                cam.localPosition = originPosition;
                cam.localRotation = originRotation;
            }
        }
    }
}
