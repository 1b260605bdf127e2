/*
 * Shows the renderer only while Controller.turbo is on and no passenger is being picked up.
 */
using UnityEngine;

[System.Serializable]
public class Turbo : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Controller.turbo && !Controller.gettingPassenger)
            GetComponent<Renderer>().enabled = true;
        else
            GetComponent<Renderer>().enabled = false;
    }
}
