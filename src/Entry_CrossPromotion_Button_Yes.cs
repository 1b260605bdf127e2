/*
 * Starts loading one of three text files chosen at random at Start; Button plays a sound, clears
 * Controller.showingQuestion, opens the downloaded text as a link only if it is an absolute http
 * or https URL, then destroys the parent object.
 */
using UnityEngine;

[System.Serializable]
public class Entry_CrossPromotion_Button_Yes : MonoBehaviour
{
	public Texture crosspromotion_image;
	
	[System.NonSerialized]
	public static string urlimage;
	
	[System.NonSerialized]
	public static UnityEngine.Texture texture;
	public string urltext;
	
	public WWW w;
	
	public Entry_CrossPromotion_Button_Yes()
	{
	}
	
	public virtual void  Start()
	{
		// Integer Range excludes 4, so x is 1, 2 or 3, each matching one branch.
		int x = UnityEngine.Random.Range(1, 4);
		if (x == 1) urltext = "http://promo.example/CrossPromotion_Text_01.txt";
		if (x == 2) urltext = "http://promo.example/CrossPromotion_Text_02.txt";
		if (x == 3) urltext = "http://promo.example/CrossPromotion_Text_03.txt";
		w = new UnityEngine.WWW(urltext);
	}
	
	public virtual void  Button()
	{
		audio.Play();
		Controller.showingQuestion = false;
		string link = w.text;
		if (IsWebLink(link)) UnityEngine.Application.OpenURL(link);
		UnityEngine.Object.Destroy(transform.parent.gameObject);
	}
	
	private static bool IsWebLink(string link)
	{
		System.Uri uri;
		// Trim drops surrounding whitespace, such as a trailing newline in the text file, before
		// parsing.
		if (string.IsNullOrEmpty(link) || !System.Uri.TryCreate(link.Trim(), System.UriKind.Absolute, out uri)) return false;
		return uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps;
	}
	
	public virtual void  Main()
	{
	}
}
