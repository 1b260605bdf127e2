/*
 * Pushes the parent backward while the player stays in this trigger, and tells the player to crash
 * on first contact.
 */
using UnityEngine;

[System.Serializable]
public class BackDetector : MonoBehaviour
{
    public virtual void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            // Moves the parent toward negative x at one unit per second.
            float x = transform.parent.position.x - 1f * Time.deltaTime;
            Vector3 position = transform.parent.position;
            position.x = x;
            transform.parent.position = position;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
            other.SendMessage("Crash", SendMessageOptions.DontRequireReceiver);
    }
}
