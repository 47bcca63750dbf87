using UnityEngine;
using System.Collections;

public class HSController : MonoBehaviour
{
	public string addScoreURL = "http://127.0.0.1:8080/";	//adresse du serveur des high scores

	public static string textResult = "";

	// Sends the name and the score; the server answers with its list.
	public IEnumerator postScore(string name, int score)
	{
		WWW hs_post = new WWW(addScoreURL + "?name=" + WWW.EscapeURL(name) + "&score=" + score);

		// The answer is read by a coroutine of this object, which outlives the name screen.
		StartCoroutine(getResult(hs_post));

		yield return hs_post;
	}

	IEnumerator getResult(WWW hs_post)
	{
		yield return hs_post;

		if (hs_post.error != null)
			textResult = hs_post.error;
		else
			textResult = hs_post.text;
	}
}
