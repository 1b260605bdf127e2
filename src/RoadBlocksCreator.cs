/*
 * Spawns road blocks in a repeating loop. Start waits, Restart moves the spawner to a random one
 * of four lanes, and Emitter places a block there, then starts Start again so the cycle continues.
 * Blocks appear only while Controller.speed is above 10, but the loop keeps running either way,
 * and Update shortens the wait as Controller.maxSpeed rises.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RoadBlocksCreator : MonoBehaviour
{
    public bool canCreate;

    public GameObject[] roadBlocks;

    public int roadBlocksQTY = 1;

    public float interval = 1f;

    public float intervalA = 1f;

    public float intervalB = 1f;

    public float laneChange;

    public float position01;

    public float position02;

    public float position03;

    public float position04;

    public virtual IEnumerator Start()
    {
        // The first pass waits one extra second; after that canCreate is true, so later passes
        // skip this delay.
        if (!canCreate)
        {
            yield return new WaitForSeconds(1f);
            canCreate = true;
        }
        // Update sets both bounds to the same value, so the wait is exactly that value, for
        // example 0.8 seconds when maxSpeed is 200.
        interval = UnityEngine.Random.Range(intervalA, intervalB);
        yield return new WaitForSeconds(interval);
        StartCoroutine_Auto(Restart());
    }

    public virtual void Emitter()
    {
        if (!(Controller.speed <= 10f))
        {
            // Only the first roadBlocksQTY prefabs can be picked, since the upper bound is
            // excluded, so roadBlocksQTY must not exceed the array length.
            GameObject roadBlock = (GameObject)UnityEngine.Object.Instantiate(roadBlocks[UnityEngine.Random.Range(0, roadBlocksQTY)]);
            var position = roadBlock.transform.position;
            position.x = transform.position.x;
            roadBlock.transform.position = position;
            position = roadBlock.transform.position;
            // The block takes the spawner's position, raised 0.2 units.
            position.y = transform.position.y + 0.2f;
            roadBlock.transform.position = position;
            position = roadBlock.transform.position;
            position.z = transform.position.z;
            roadBlock.transform.position = position;
        }
        // A new Start coroutine keeps the spawn loop going after every call.
        StartCoroutine_Auto(Start());
    }

    public virtual IEnumerator Restart()
    {
        // Range(1, 5) gives 1 to 4, one per lane position.
        int lane = UnityEngine.Random.Range(1, 5);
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
        if (lane == 4)
        {
            Vector3 position = transform.position;
            position.x = position04;
            transform.position = position;
        }
        yield return new WaitForSeconds(0.1f);
        Emitter();
    }

    public virtual void Update()
    {
        // A maxSpeed that falls between these ranges, such as 160 or 240, or is at or below 0,
        // matches no branch and keeps the previous intervals.
        if (Controller.maxSpeed > 0 && Controller.maxSpeed < 160)
        {
            intervalA = 1f;
            intervalB = 1f;
        }
        if (Controller.maxSpeed > 161 && Controller.maxSpeed < 240)
        {
            intervalA = 0.8f;
            intervalB = 0.8f;
        }
        if (Controller.maxSpeed > 240)
        {
            intervalA = 0.6f;
            intervalB = 0.6f;
        }
    }
}
