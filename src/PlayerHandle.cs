/*
 * Steers the front wheel objects while Controller.canPlay is true, from device tilt or, with mouse
 * set, from horizontal mouse motion. A vertical swipe of the first touch becomes a Jump or Crouch
 * message to this GameObject.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerHandle : MonoBehaviour
{
    public float zRot = 0;
    public float zRot2 = 0;
    public GameObject leftWheel;
    public GameObject rightWheel;
    public float targetRot = 0;
    public float targetRot2 = 0;
    public bool mouse = false;
    public GameObject player;
    public GameObject playerObject;
    public Vector2 firstPressPos;
    public Vector2 secondPressPos;
    public Vector2 currentSwipe;

    public virtual void Start() => playerObject = GameObject.Find("PlayerObject");
    public virtual void Update()
    {
        if (Controller.canPlay)
        {
            if (!mouse)
            {
                // A tilt y of -0.5 gives a target of -40. Each frame zRot moves 5*deltaTime of the
                // way toward the target, and the wheels get a world yaw of -zRot, about 40 degrees
                // once settled.
                targetRot = Input.acceleration.y * 80f;
                zRot = Mathf.Lerp(zRot, targetRot, Time.deltaTime * 5f);
                leftWheel.transform.rotation = Quaternion.Euler(new Vector3(0, -zRot, 0));
                rightWheel.transform.rotation = Quaternion.Euler(new Vector3(0, -zRot, 0));
            }
            else
            {
                targetRot2 = Input.GetAxis("Mouse X") * 140f;
                zRot2 = Mathf.Lerp(zRot2, targetRot2, Time.deltaTime * 5f);
                leftWheel.transform.rotation = Quaternion.Euler(new Vector3(0, zRot2, 0));
                rightWheel.transform.rotation = Quaternion.Euler(new Vector3(0, zRot2, 0));
            }
        }
        Touch touch;
        if (Input.touches.Length > 0)
        {
            touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                firstPressPos = new Vector2(touch.position.x, touch.position.y);
            }
            if (touch.phase == TouchPhase.Ended)
            {
                secondPressPos = new Vector2(touch.position.x, touch.position.y);
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                currentSwipe.Normalize();
                // The swipe is normalized, so a zero-length tap gives (0,0) and fires neither
                // message. An upward swipe with x strictly inside ±0.5 sends Jump, a downward one
                // sends Crouch, and more diagonal swipes send nothing.
                if (!(currentSwipe.y <= 0) && !(currentSwipe.x <= -.5f) && !(currentSwipe.x >= .5f))
                {
                    SendMessage("Jump", SendMessageOptions.DontRequireReceiver);
                }
                if (!(currentSwipe.y >= 0) && !(currentSwipe.x <= -.5f) && !(currentSwipe.x >= .5f))
                {
                    SendMessage("Crouch", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
