/*
 * Lowers Controller.time by one each second. Time decrements before waiting, then calls Start,
 * which starts a fresh coroutine, until time reaches 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Timer : MonoBehaviour
{
	public Timer()
	{
	}

	public virtual void Start()
	{
		StartCoroutine(Time());
		this.transform.name = "Timer";
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator Time()
	{
		if (Controller.time > 0)
		{
			Controller.time -= 1;
			yield return new WaitForSeconds(1);
			Start();
		}
		else
		{
			print("Time's Up");
		}
	}

	public virtual void Main()
	{
	}

}
