using UnityEngine;

[System.Serializable]
public class VehicleCrossingEmitter : MonoBehaviour
{
    public GameObject[] vehicles;

    public int vehiclesQTY = 1;

    public float position01;

    public float position02;

    public float position03;

    /// <summary>
    /// Spawns at most once per object, only when it starts.
    /// </summary>
    public virtual void Start()
    {
        Emitter();
    }

    public virtual void Emitter()
    {
        bool flag = true;
        // Of 1, 2 and 3, only 1 is below 2, so a vehicle spawns one time in three, and only while
        // Controller.canPlay is true.
        if (UnityEngine.Random.Range(1, 4) < 2 && Controller.canPlay == flag)
        {
            // vehiclesQTY must not exceed vehicles.Length.
            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(vehicles[UnityEngine.Random.Range(0, vehiclesQTY)]);
            var position = gameObject.transform.position;
            position.x = transform.position.x;
            gameObject.transform.position = position;
            float y = transform.position.y;
            var position2 = gameObject.transform.position;
            position2.y = y;
            gameObject.transform.position = position2;
            float z = transform.position.z;
            var position3 = gameObject.transform.position;
            position3.z = z;
            gameObject.transform.position = position3;
        }
    }
}
