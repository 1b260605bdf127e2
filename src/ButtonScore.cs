/*
 * Four display components, each rewriting its own GUIText every frame from a static Controller
 * value: distance with one decimal and a metre suffix, and record, money and total money each
 * after a dollar sign.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTableDistance : MonoBehaviour
{
	public ScoreTableDistance()
	{
	}
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
		// F1 rounds to one decimal place, so a distance of 12.345 shows as "12.3 m".
		GetComponent<GUIText>().text = Controller.distance.ToString("F1") + " m";
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class ScoreTableRecord : MonoBehaviour
{
	public ScoreTableRecord()
	{
	}
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
		// Update reads the static value on every frame, so the text follows changes to
		// Controller.record without any call to UpdateRecord.
		GetComponent<GUIText>().text = "$ " + Controller.record.ToString();
	}
	
	public virtual void  UpdateRecord()
	{
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class ScoreTableScore : MonoBehaviour
{
	public ScoreTableScore()
	{
	}
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
		GetComponent<GUIText>().text = "$ " + Controller.money.ToString();
	}
	
	public virtual void  Main()
	{
	}
}

[System.Serializable]
public class ScoreTableTotalMoney : MonoBehaviour
{
	public ScoreTableTotalMoney()
	{
	}
	
	public virtual void  Update()
	{
		GetComponent<GUIText>().text = "$ " + Controller.totalMoney.ToString();
	}
	
	public virtual void  Main()
	{
	}
}
