using UnityEngine;

[System.Serializable]
public class Center2Lanes : MonoBehaviour
{
    public float position01;

    public float position02;

    public float position03;

    public virtual void Start()
    {
        // The integer Range excludes 4, so this gives 1 to 3. One of three x positions is picked
        // once, and y and z are kept.
        int num = UnityEngine.Random.Range(1, 4);
        if (num == 1)
        {
            float x = position01;
            Vector3 position = transform.position;
            position.x = x;
            transform.position = position;
        }
        if (num == 2)
        {
            float x2 = position02;
            Vector3 position2 = transform.position;
            position2.x = x2;
            transform.position = position2;
        }
        if (num == 3)
        {
            float x3 = position03;
            Vector3 position3 = transform.position;
            position3.x = x3;
            transform.position = position3;
        }
    }
}
