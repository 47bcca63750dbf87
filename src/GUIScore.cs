/*
 * Keeps the score, the level (1 to 10) and the countdown of the current level, and draws all three
 * with OnGUI from a layout made for 854x480. It also saves the last score and the best score to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class GUIScore : MonoBehaviour
{
	private float rHorizontal = 854;
	private float rVertical = 480;

	public int point;
	public int level;
	public float timecount;		//temps restant du niveau
	public float levelTime = 30;	//durée d'un niveau

	public GUISkin GuiSkin;
	public Rect scoreRect;
	public Rect levelRect;
	public Rect timeRect;

	void Start ()
	{
		ResetScore();
	}

	void Update ()
	{
		if (GameObject.Find("GenerationMole").GetComponent<MoleGeneration>().gameIsPlay == false)
			return;

		timecount -= Time.deltaTime;

		// When the countdown ends, the level goes up but stays at 10, and the timer restarts from
		// the full levelTime; any time below zero is dropped.
		if (timecount <= 0)
		{
			if (level < 10)
				level++;
			timecount = levelTime;
			animation.Play("animLevel");
		}
	}

	void OnGUI ()
	{
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / rHorizontal, Screen.height / rVertical, 1));
		GUI.skin = GuiSkin;

		GUI.Label (new Rect(scoreRect), "Score : " + point, "score");
		GUI.Label (new Rect(levelRect), "Level " + level, "level");
		GUI.Label (new Rect(timeRect), "Time : " + (int)timecount, "time");
	}

	public void SaveScore ()
	{
		PlayerPrefs.SetInt("score", point);
		if (point > PlayerPrefs.GetInt("bestScore"))
			PlayerPrefs.SetInt("bestScore", point);
	}

	public void ResetScore ()
	{
		point = 0;
		level = 1;
		timecount = levelTime;
	}
}
