/*
 * Places this object at one of three x positions, picked at random when it starts, and leaves y
 * and z unchanged.
 */
using UnityEngine;

[System.Serializable]
public class Center2Lanes : MonoBehaviour
{
    public float position01;

    public float position02;

    public float position03;

    public virtual void Start()
    {
        // The integer Range excludes its upper bound, so lane is 1, 2 or 3, one per position.
        int lane = UnityEngine.Random.Range(1, 4);
        if (lane == 1)
        {
            Vector3 position = transform.position;
            position.x = position01;
            transform.position = position;
        }
        if (lane == 2)
        {
            Vector3 position = transform.position;
            position.x = position02;
            transform.position = position;
        }
        if (lane == 3)
        {
            Vector3 position = transform.position;
            position.x = position03;
            transform.position = position;
        }
    }
}
