/*
 * Pickup marker for a taxi run. When the player enters, it plays a pickup sequence and sets duty
 * flags. After three seconds it spawns a finish marker further down the road and removes itself,
 * with the distance growing with Controller.level. Vehicles that enter are destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TaxiMarkStart : MonoBehaviour
{
	public GameObject taxiMarkFinish;

	public GameObject taxiMarkStart;

	public GameObject messageTakeThePackage;

	public TaxiMarkStart()
	{
	}

	public virtual void Start()
	{
		taxiMarkStart = GameObject.Find("TaxiMarkStart");
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			this.audio.Play();
			other.audio.Stop();
			taxiMarkStart.renderer.enabled = false;
			other.SendMessage("PassengerGetIn", SendMessageOptions.DontRequireReceiver);
			Controller.gettingPassenger = true;
			TaxiMarkCreator.onDuty = true;
			Instantiate(messageTakeThePackage);
			// For these three seconds the player's audio stays stopped and gettingPassenger stays
			// true.
			yield return new WaitForSeconds(3);
			other.audio.Play();
			Controller.gettingPassenger = false;
			GameObject finishMark = (GameObject)Instantiate(taxiMarkFinish);
			Vector3 finishPosition = finishMark.transform.position;
			finishPosition.x = this.transform.position.x;
			finishMark.transform.position = finishPosition;
			// The z distance ahead is 600 plus 50 per level above 1, capped at 850 from level 6
			// on, so level 3 gives 700. Below level 1 the prefab's own z is kept.
			if (Controller.level == 1)
			{
				PlaceFinishAhead(finishMark, 600);
			}
			else if (Controller.level == 2)
			{
				PlaceFinishAhead(finishMark, 650);
			}
			else if (Controller.level == 3)
			{
				PlaceFinishAhead(finishMark, 700);
			}
			else if (Controller.level == 4)
			{
				PlaceFinishAhead(finishMark, 750);
			}
			else if (Controller.level == 5)
			{
				PlaceFinishAhead(finishMark, 800);
			}
			else if (Controller.level >= 6)
			{
				PlaceFinishAhead(finishMark, 850);
			}
			Destroy(this.gameObject);
		}
		if (other.tag == "Vehicle")
		{
			Destroy(other.gameObject);
		}
	}

	private void PlaceFinishAhead(GameObject finishMark, float distance)
	{
		Vector3 finishPosition = finishMark.transform.position;
		finishPosition.z = this.transform.position.z + distance;
		finishMark.transform.position = finishPosition;
	}

	public virtual void Main()
	{
	}

}
