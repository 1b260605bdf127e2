/*
 * Keeps the shared Controller.showingQuestion flag true while the parent panel exists; pressing
 * the button or releasing Escape clears the flag and destroys that parent object.
 */
using System;
using UnityEngine;

[Serializable]
public class Entry_CrossPromotion_Button_No : MonoBehaviour
{
    public virtual void Start() => Controller.showingQuestion = true;

    public virtual void Button()
    {
        audio.Play();
        Controller.showingQuestion = false;
        UnityEngine.Object.Destroy(transform.parent.gameObject);
    }

    public virtual void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Controller.showingQuestion = false;
            UnityEngine.Object.Destroy(transform.parent.gameObject);
        }
    }
}
