/*
 * Keeps this object level with the player by copying the player's y and z every frame, while its x
 * stays fixed.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SideBlock : MonoBehaviour
{
    public GameObject player;

    public bool start;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);
        start = true;
        player = GameObject.Find("Player");
    }

    public virtual void Update()
    {
        // The flag holds off tracking until Start has waited 0.2 seconds and found the player by
        // name.
        if (start)
        {
            Vector3 position = transform.position;
            position.y = player.transform.position.y;
            transform.position = position;
            position = transform.position;
            position.z = player.transform.position.z;
            transform.position = position;
        }
    }
}
