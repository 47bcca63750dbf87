/*
 * Starts a round: a tap on this object's collider while menubool is set, or a RestartGame message,
 * runs PlayGame. PlayGame plays the transition, waits 4.5 seconds in all, then enables lives and
 * colliders and sets MoleGeneration.gameIsPlay so moles spawn. menubool marks that the menu is
 * showing and gates the menu-only animations.
 */
using UnityEngine;
using System.Collections;

public class GUIStart : MonoBehaviour
{



	public bool menubool;
	
	public GameObject gameOver;
	public GameObject life;
	
	public GameObject typoGroup;
	
	public GameObject colliderGroup;
	


	void Start ()
	{
		menubool = true;
		
		life.SetActive(false);
		
		colliderGroup.SetActive(false);
	
	}
	
	
	void OnMouseDown ()
	{
		print(GameObject.Find("GenerationMole").GetComponent<MoleGeneration>().gameIsPlay);
		if (menubool == true)
			StartCoroutine(PlayGame());
	}
	
	void Update ()
	{
	}

	void RestartGame ()
	{
		StartCoroutine(PlayGame());
	}

	
	IEnumerator PlayGame ()
	{
		// Disabling the collider first stops a second tap from starting another PlayGame.
		gameObject.collider.enabled = false;
		if (menubool == true)
				GameObject.Find("MENU").animation.Play("menuOff");
			
			// play buttonSound
			GameObject.Find("sonBlop").audio.Play();
			
				yield return new WaitForSeconds(1);
				
			GameObject.Find("MusicIntro").audio.Stop();	
			GameObject.Find("MusicGame").audio.Play();	
				
				typoGroup.SetActive(false);
						
						
				GameObject.Find("Camera").animation.CrossFade("camAnimIntro");
				
				if (menubool == true)
					GameObject.Find("soleil").animation.CrossFade("soleilIn");
			
			// Cleared so a later RestartGame skips the menu and sun animations unless the menu
			// button sets it again.
			menubool = false;
			
			GameObject.Find("roue").GetComponent<rotateDecor>().vitesse = 5;
				
			gameOver.SetActive(false);
		
		yield return new WaitForSeconds(3 );
		
		life.SetActive(true);
			
		yield return new WaitForSeconds(0.5f);
		
		gameObject.collider.active = false;
		
		colliderGroup.SetActive(true);
		
		GameObject.Find("GenerationMole").GetComponent<MoleGeneration>().gameIsPlay = true;
		
		GameObject.Find("GUIScore").animation.Play("animLevel");
			
		gameObject.SetActive(false);							
	}
}
