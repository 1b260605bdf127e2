/*
 * When the emitter starts, it may spawn one crossing vehicle at its own position, but only while
 * Controller.canPlay is set.
 */
using UnityEngine;

[System.Serializable]
public class VehicleCrossingEmitter : MonoBehaviour
{
    public GameObject[] vehicles;

    public int vehiclesQTY = 1;

    public float position01;

    public float position02;

    public float position03;

    public virtual void Start()
    {
        Emitter();
    }

    public virtual void Emitter()
    {
        // Range(1, 4) gives 1, 2 or 3, and only 1 is below 2, so a vehicle appears about one time
        // in three.
        if (UnityEngine.Random.Range(1, 4) < 2 && Controller.canPlay)
        {
            // Only the first vehiclesQTY prefabs can be chosen, so vehiclesQTY must not exceed the
            // array length.
            GameObject vehicle = (GameObject)UnityEngine.Object.Instantiate(vehicles[UnityEngine.Random.Range(0, vehiclesQTY)]);
            var position = vehicle.transform.position;
            position.x = transform.position.x;
            vehicle.transform.position = position;
            position = vehicle.transform.position;
            position.y = transform.position.y;
            vehicle.transform.position = position;
            position = vehicle.transform.position;
            position.z = transform.position.z;
            vehicle.transform.position = position;
        }
    }
}
