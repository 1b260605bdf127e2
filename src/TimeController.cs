/*
 * Runs the countdown shown in this GUI text. Time2 lowers the static time each second and
 * reschedules itself through Time01 until time runs out. TimesUp then notifies the player and
 * spawns the score table, while Update caps time at 60.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimeController : MonoBehaviour
{
	public static int time = 60;

	public GameObject player;

	public GameObject scoreTable;

	public bool timesUp;

	public Material greenFont;

	public Material redFont;

	public TimeController()
	{
	}

	public virtual void Start()
	{
		   guiText.material = greenFont;
		player = GameObject.Find("Player");
		time = (int)Controller.time;
		Time01();
	}

	public virtual void Time01()
	{
		  StartCoroutine(Time2());
	}

	public virtual IEnumerator Time2()
	{
		yield return new WaitForSeconds(1);
		// From 1, the next tick drops time to 0 and triggers TimesUp once; the font turns red once
		// time is below 10.
		if (time > 1)
		{
			if (time < 10)
			{
				   GetComponent<GUIText>().material = redFont;
			}
			
			time--;
			Time01();
		}
		else if (!timesUp)
		{
			time--;
			timesUp = true;
			StartCoroutine(TimesUp());
		}
		
	}

	public virtual void Update()
	{
		guiText.text = time.ToString("f0");
		if (time > 60)
		{
			time = 60;
		}
		
	}

	public virtual IEnumerator TimesUp()
	{
		GameObject scoreTableInstance = null;
		// The static flag lets only the first caller show the score table.
		if (!GamePlayController.scoreTable)
		{
			player.SendMessage("TimesUp", SendMessageOptions.DontRequireReceiver);
			GamePlayController.scoreTable = true;
			yield return new WaitForSeconds(2);
			scoreTableInstance = (GameObject)Instantiate(scoreTable);
		}
		
		if (scoreTableInstance != null)
		{
			scoreTableInstance.SendMessage("TimesUp", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void AddTime30()
	{
		// The bonus falls by 4 per level, from 30 at level 1 to 10 at level 6; any other level
		// adds nothing.
		if (Controller.level == 1)
		{
			time += 30;
		}
		else if (Controller.level == 2)
		{
			time += 26;
		}
		else if (Controller.level == 3)
		{
			time += 22;
		}
		else if (Controller.level == 4)
		{
			time += 18;
		}
		else if (Controller.level == 5)
		{
			time += 14;
		}
		else if (Controller.level == 6)
		{
			time += 10;
		}
		
	}

	public virtual void Main()
	{
	}

}
