/*
 * Spawns a random object at a free spawn point while a round runs, then pauses briefly before the
 * next one. Update copies the level from GUIScore each frame and calls GenerationMole when
 * gameIsPlay and moleCreationBool are both set; Delay clears that flag for the pause. Free points
 * are objects tagged spawnOK, and a used point is retagged spawn so it is not picked again.
 */
using UnityEngine;
using System.Collections;

public class MoleGeneration : MonoBehaviour
{


	
	public GameObject[] spawn;
	public GameObject[] objectLevel1;
	public GameObject[] objectLevel2;
	public GameObject[] objectLevel3;
	public GameObject[] objectLevel4;
	public GameObject[] objectLevel5;
	public GameObject[] objectLevel6;
	public GameObject[] objectLevel7;
	public GameObject[] objectLevel8;
	public GameObject[] objectLevel9;
	public GameObject[] objectLevel10;
	
	public bool moleCreationBool;
	
	public GameObject clone;

	public float timeSpeedDevaluate;

	public Transform moleTransform;
	
	public GameObject bomb;
	
	public bool gameIsPlay;
	
	public int level;

	// Use this for initialization
	void Start ()
	{	
		timeSpeedDevaluate = 2;
		
		gameIsPlay = false;
		
		moleCreationBool = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameObject.Find("GUIScore"))
			level = GameObject.Find("GUIScore").GetComponent<GUIScore>().level;
		
		if (moleCreationBool == true && gameIsPlay == true )
			GenerationMole ();
	}



	void GenerationMole ()
	{
		// Searched on every call; with no free point nothing spawns and the flag stays set, so the
		// search repeats next frame.
		spawn = GameObject.FindGameObjectsWithTag("spawnOK");	
		
		GameObject spawnSelected = null;
		
		if(spawn.Length != 0)
		{
			moleTransform = spawn[Random.Range(0,spawn.Length)].transform;
			
			// Level 3 draws from objectLevel3, and so on; that pool must be non-empty, and a level
			// outside 1 to 10 leaves spawnSelected null.
			if(level == 1)
				spawnSelected = objectLevel1[Random.Range(0,objectLevel1.Length)];
			else if (level == 2)
				spawnSelected = objectLevel2[Random.Range(0,objectLevel2.Length)];
			else if (level == 3)
				spawnSelected = objectLevel3[Random.Range(0,objectLevel3.Length)];
			else if (level == 4)
				spawnSelected = objectLevel4[Random.Range(0,objectLevel4.Length)];
			else if (level == 5)
				spawnSelected = objectLevel5[Random.Range(0,objectLevel5.Length)];
			else if (level == 6)
				spawnSelected = objectLevel6[Random.Range(0,objectLevel6.Length)];
			else if (level == 7)
				spawnSelected = objectLevel7[Random.Range(0,objectLevel7.Length)];
			else if (level == 8)
				spawnSelected = objectLevel8[Random.Range(0,objectLevel8.Length)];
			else if (level == 9)
				spawnSelected = objectLevel9[Random.Range(0,objectLevel9.Length)];
			else if (level == 10)
				spawnSelected = objectLevel10[Random.Range(0,objectLevel10.Length)];
						
			clone = (GameObject)Instantiate(spawnSelected,moleTransform.position,moleTransform.rotation);		
			// The clone is parented to its spawn point, and the tag change marks that point as
			// busy.
			clone.transform.parent = moleTransform.transform;
			moleTransform.tag = "spawn";
			
			StartCoroutine(Delay());
			
			
		}
	}
	
	
	
	IEnumerator ReverseState ()
	{
		yield return new WaitForSeconds(5);
			
		if(moleTransform.gameObject)
			moleTransform.tag = "spawnOK";
	}
	
	
	IEnumerator Delay ()
	{		
		// Random.Range on floats includes both ends, so the pause is 0.1 s plus 0.1 to 1.2 s: with
		// delayTime 0.5 the next spawn comes about 0.6 s later.
		float delayTime = Random.Range(0.1f,1.2f);
		
		// StartCoroutine runs this before the first yield, so the flag is already false when
		// GenerationMole returns and the next Update does not spawn again.
		moleCreationBool = false;
		
		yield return new WaitForSeconds(0.1f);
		
		yield return new WaitForSeconds(delayTime);
		
		moleCreationBool = true;
		
	
	}
	
}
