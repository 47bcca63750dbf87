/*
 * Each frame, this reads a click or touch, casts a ray from the main camera through the pointer,
 * and acts on the tag of the first collider it hits: mole, moleDead, etoile, time, fruit, gem,
 * coeur, bomb or bombJeter. Scores, time and lives are changed on scene objects looked up by name
 * on every hit. A star hit starts SlidePower, which for ten seconds counts a held button as a tap
 * and turns bombs into points. Outside that mode a bomb ends the run through Restart. Combo runs
 * after the input on every frame to show and expire the combo counter.
 */
using UnityEngine;
using System.Collections;

public class TouchMole : MonoBehaviour 

{
	/// <summary>
	/// Reused on every frame; Physics.Raycast fills hit, and every tag branch below reads it.
	/// </summary>
	RaycastHit hit ;
	Ray ray ;
	public GameObject particule;
	public GameObject explosion;
	public GameObject explosionCoeur;
	public GameObject explosionEtoile;
	public GameObject explosionDead;
	public GameObject start;
	public GameObject gameOver;
	public GameObject Life;
	public GameObject boutonFacebook;
	public GameObject rayon;
	public GameObject menuScore;
	/// <summary>
	/// Counts finishing mole hits in the current combo; Combo clears it when comboTime runs out.
	/// </summary>
	public int countMoleCombo;
	public GameObject comboText;
	/// <summary>
	/// Seconds left in the combo window; each finishing mole hit adds one, and Combo only counts it
	/// down while activeTimeCombo is true.
	/// </summary>
	public float comboTime;
	public bool activeTimeCombo;
	public GameObject[] bam;
	public GameObject typoDead;
	/// <summary>
	/// True only while SlidePower runs; it changes how Update reads the button and what a bomb
	/// does.
	/// </summary>
	public bool slideOn = false;
	public GameObject EtoileGUI;
	/// <summary>
	/// Keeps the running SlidePower so a new star can stop it first; otherwise the older timer
	/// would clear slideOn partway through the new one.
	/// </summary>
	Coroutine slidePower;
	
	public void Start () 
	{
		// Every run starts with slide mode off, the overlays hidden, and a combo window of 2
		// seconds.
		slideOn = false;
		rayon.SetActive(false);
		menuScore.SetActive(false);
		EtoileGUI.SetActive(false);
		
		comboText.gameObject.renderer.active = false;
		countMoleCombo = 0;
		comboTime = 2;
		activeTimeCombo = false;
		gameOver.SetActive (false);
	}
	
	public void Update () 
	{	
        //JALREREL GESTION D'EVENT AVEC LES TOUCHES
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Debug.DrawLine(ray.origin, ray.origin + ray.direction*1000);
		
		// Normally only the frame the button goes down counts, so one press hits one object; in
		// slide mode every held frame counts, so dragging hits each object the pointer crosses.
		bool touch = false;
		if( !slideOn) 
			touch = Input.GetMouseButtonDown(0);
		else
			touch = Input.GetMouseButton(0);
		
	    if(touch) 
		{
			// Hits farther than 1000 units are ignored; a miss still falls through to Combo.
			if (Physics.Raycast(ray, out hit, 1000))
			{
				//JALREREL SUR UNE TAUPE
				if (hit.collider.gameObject.tag == "mole") 
				{
				
					// The sound objects must exist under these exact names, because each one is
					// looked up on every hit.
					GameObject.Find("sonTap").audio.Play(); 
					GameObject.Find("sonTap2").audio.Play(); 
					// Dead goes to the mole's scripts before life is read below, so the check sees
					// the value after this hit.
					hit.collider.gameObject.SendMessage("Dead");

					// Only a finishing hit makes a text effect and feeds the combo, and only while
					// an object named GUIScore exists.
					if(hit.collider.GetComponent<functionDestroyParentMoleBleu>().life <= 0)
					{
						if(GameObject.Find("GUIScore"))
						{
							// Random.Range with ints leaves out the upper bound, so any entry of
							// bam can be chosen; bam must not be empty.
							GameObject Typo  = Instantiate(bam[Random.Range(0, bam.Length)],hit.transform.position,hit.transform.rotation)as GameObject;
							// The next steps set yaw to 0 and pitch to 45 and keep the hit's roll;
							// a hit rotation of (10, 90, 5) gives (45, 0, 5).
							int randomAngle = 0 ;
							Quaternion tmpRotTypo = Typo.transform.rotation;
							tmpRotTypo.eulerAngles = new Vector3(tmpRotTypo.eulerAngles.x, randomAngle ,tmpRotTypo.eulerAngles.z);
							Typo.transform.rotation = tmpRotTypo;

							int mouv = 45;
							Quaternion tmp = Typo.transform.rotation;
							tmp.eulerAngles = new Vector3(mouv, tmp.eulerAngles.y,tmp.eulerAngles.z);
							Typo.transform.rotation = tmp;
							
							// Example: from comboTime 2 and count 0, two quick finishing hits give
							// count 2 and about 4 seconds, and Combo then shows "Combo x2".
							comboTime += 1;
							countMoleCombo ++;
						}

					}

					// Set for every hit on a mole-tagged object, whether or not its life reached
					// zero.
					Object.Destroy(hit.collider.gameObject, 2);
				}

				//dead
				if (hit.collider.gameObject.tag == "moleDead") 
				{
					GameObject.Find("sonTap").audio.Play(); 
					GameObject.Find("sonTap2").audio.Play(); 
					hit.collider.gameObject.SendMessage("Dead");		
					
					// The camera shakes on every tap of this mole, not just the last one.
					GameObject.Find("Camera").animation.CrossFade("camTremblement");
					
					// functionDestroyParentMole starts life at 2, so the first tap only shakes the
					// camera and the second brings the explosion and the text.
					if(hit.collider.GetComponent<functionDestroyParentMole>().life <= 0)
					{
					
						Instantiate(explosionDead, hit.transform.position, hit.transform.rotation);
						GameObject	typo		= Instantiate(typoDead,hit.transform.position,hit.transform.rotation)as GameObject;
						// The text is placed at world height 1 and keeps the hit's x and z.
						int mouv = 1;
						Vector3 tmp = typo.transform.position;
						tmp.y = mouv;
						typo.transform.position	= tmp;
						
					}

				}
				

				//ETOILE
				if (hit.collider.gameObject.tag == "etoile") 
				{
				
					GameObject.Find("sonEtoile").audio.Play(); 
					Instantiate(explosionEtoile, hit.transform.position, hit.transform.rotation);

					if (GameObject.Find("GUIScore"))
					{
					// A star is worth 250 points.
					GameObject.Find("GUIScore").GetComponent<GUIScore>().point = GameObject.Find("GUIScore").GetComponent<GUIScore>().point + 250 ;
					}

					
					hit.collider.gameObject.SendMessage("Destroy");
					// The tap animation plays on the grandparent of the hit object.
					hit.collider.gameObject.transform.parent.gameObject.transform.parent.animation.CrossFade("etoileTap");

					// Turning the collider off keeps a held slide from hitting the same object
					// again on the next frame.
					hit.collider.enabled = false ;
					if (slidePower != null) StopCoroutine(slidePower);
					// A new star restarts the full ten seconds of slide mode.
					slidePower = StartCoroutine(SlidePower());
					
				}

				//TIME
				if (hit.collider.gameObject.tag == "time") 
				{
					GameObject.Find("sonEtoile").audio.Play(); 
					Instantiate(particule, hit.transform.position, hit.transform.rotation);
					
					if (GameObject.Find("GUIScore"))
					{
					// A time pickup adds 10 to the timecount field.
					GameObject.Find("GUIScore").GetComponent<GUIScore>().timecount = GameObject.Find("GUIScore").GetComponent<GUIScore>().timecount + 10 ;
					}
				
					hit.collider.gameObject.SendMessage("Destroy");
					hit.collider.enabled = false ;
					
				}
				
				//FRUIT
				if (hit.collider.gameObject.tag == "fruit") 
				{
					GameObject.Find("sonJump").audio.Play(); 
					Instantiate(particule, hit.transform.position, hit.transform.rotation);

					if (GameObject.Find("GUIScore"))
					{
					// A fruit, a gem or a heart is each worth 100 points.
					GameObject.Find("GUIScore").GetComponent<GUIScore>().point = GameObject.Find("GUIScore").GetComponent<GUIScore>().point + 100 ;
					}
					
					hit.collider.gameObject.SendMessage("Destroy");
					hit.collider.enabled = false ;
					
				}

				//GEM
				if (hit.collider.gameObject.tag == "gem") 
				{
					GameObject.Find("takeGem").audio.Play(); 
					Instantiate(particule, hit.transform.position, hit.transform.rotation);
					
					if (GameObject.Find("GUIScore"))
					{
						GameObject.Find("GUIScore").GetComponent<GUIScore>().point = GameObject.Find("GUIScore").GetComponent<GUIScore>().point + 100 ;
					}
					
					hit.collider.gameObject.SendMessage("Destroy");
					hit.collider.enabled = false ;
					
				}

				//COEUR
				if (hit.collider.gameObject.tag == "coeur") 
				{
					GameObject.Find("sonJump").audio.Play();  
					Instantiate(explosionCoeur, hit.transform.position, hit.transform.rotation);
					if (GameObject.Find("GUIScore"))
					{
						GameObject.Find("GUIScore").GetComponent<GUIScore>().point = GameObject.Find("GUIScore").GetComponent<GUIScore>().point + 100 ;
					}
					
					hit.collider.gameObject.SendMessage("Destroy");
					hit.collider.enabled = false ;
					// This assumes an object named iconeVie exists; it is not checked the way
					// GUIScore is.
					GameObject.Find("iconeVie").GetComponent<gestionLife>().lifeInt = GameObject.Find("iconeVie").GetComponent<gestionLife>().lifeInt + 1;

				}
				
				//BOMBE
				if (hit.collider.gameObject.tag == "bomb") 
				{

					Instantiate(explosion, hit.transform.position, hit.transform.rotation);
					
					// Outside slide mode a bomb ends the run: mole generation stops, the camera
					// shakes, the wheel stops and Restart begins. In slide mode the bomb gives 100
					// points instead.
					if (!slideOn) 
					{
					GameObject.Find("GenerationMole").GetComponent<MoleGeneration>().gameIsPlay = false ;
					GameObject.Find("Camera").animation.Play("camTremblement");
					
					GameObject.Find("roue").GetComponent<rotateScene>().vitesse = 0 ;
					
					StartCoroutine(Restart());
					
					}
					
					if (slideOn == true) 
					{
					if (GameObject.Find("GUIScore"))
					{
						GameObject.Find("GUIScore").GetComponent<GUIScore>().point =  	GameObject.Find("GUIScore").GetComponent<GUIScore>().point + 100 ;
					}
					
					}
					
					// Both bomb outcomes remove the bomb and turn off its collider.
					hit.collider.gameObject.SendMessage("Destroy");
					hit.collider.enabled = false ;
					
				}
				
				//BOMBE JETTER
				if (hit.collider.gameObject.tag == "bombJeter") 
				{
					// A thrown bomb only explodes and is removed; it gives no points and costs no
					// life here.
					Instantiate(explosion, hit.transform.position, hit.transform.rotation);
					hit.collider.gameObject.SendMessage("Destroy");
				}
				             
			}

		
		}
		
		// This runs on every frame, with or without a touch, so the combo window keeps counting
		// down.
		Combo();
	}
	
	 
	/// <summary>
	/// Sets slideOn both here and on the movetoMousePosition3D component of MousePosition. The star
	/// display stays for 9 seconds, plays its exit animation, and everything is cleared 1 second
	/// later, 10 seconds in all.
	/// </summary>
	public IEnumerator SlidePower() 
	{
	slideOn = true ;
	EtoileGUI.SetActive(true);
	GameObject.Find("MousePosition").GetComponent<movetoMousePosition3D>().slideOn = true;
	yield return new WaitForSeconds (9);
	EtoileGUI.animation.Play("etoileOut");
		yield return new WaitForSeconds (1);
	slideOn = false ;
	EtoileGUI.SetActive(false);
	GameObject.Find("MousePosition").GetComponent<movetoMousePosition3D>().slideOn = false;
	
	}
	
	/// <summary>
	/// The countdown starts only once the count reaches 2, so a single kill never expires. When the
	/// time runs out, the count and comboTime both go to 0. The next window then starts from 1
	/// second per kill instead of the 2 seconds set in Start: two kills give 2 seconds.
	/// </summary>
	public void Combo() 
	{
		if (countMoleCombo >= 2) 
		{
		comboText.GetComponent<TextMesh>().text = "Combo x" + countMoleCombo;
		comboText.gameObject.renderer.active =  true;
		activeTimeCombo = true;
		
		}
		
		if (activeTimeCombo == true) 
		{
		comboTime -= Time.deltaTime;
		}

		if (comboTime <= 0) 
		{
		countMoleCombo = 0;
		comboTime = 0;
		activeTimeCombo = false;
		}
		
		// The text is hidden whenever the count is 0 or 1, including just after a timeout.
		if (countMoleCombo <= 1) 
			{
		comboText.gameObject.renderer.active =  false;
		}
	}
	
	/// <summary>
	/// Lowers the vitesse of the rotateDecor component on Roue by 5 for 15 seconds, then adds the 5
	/// back.
	/// </summary>
	public IEnumerator Moretime() 
	{
	GameObject.Find("Roue").GetComponent<rotateDecor>().vitesse = GameObject.Find("Roue").GetComponent<rotateDecor>().vitesse - 5;
	yield return new WaitForSeconds (15); 
	GameObject.Find("Roue").GetComponent<rotateDecor>().vitesse = GameObject.Find("Roue").GetComponent<rotateDecor>().vitesse + 5;
	}
	
	/// <summary>
	/// Runs in timed steps. At once: the loss sound, the game-over screen, and the score is saved
	/// and reset. At 0.25 seconds the death camera animation is queued. At 1.25 seconds the score
	/// menu is shown. At 3.25 seconds the intro music returns and the start button comes back.
	/// </summary>
	public IEnumerator Restart() 
	{
		GameObject.Find("sonLost").audio.Play(); 
		gameOver.SetActive(true);
		EtoileGUI.SetActive(false);
		// SaveScore is sent before ResetScore; swapping them would give the save whatever
		// ResetScore leaves.
		GameObject.Find("GUIScore").SendMessage("SaveScore");
		GameObject.Find("GUIScore").SendMessage("ResetScore");
		// Lives are reset to 3 before the life display is hidden, ready for the next run.
		Life.GetComponent<gestionLife>().lifeInt = 3;
		Life.SetActive(false);
		yield return new WaitForSeconds (0.25f); 
		// CrossFadeQueued waits for the shake started on the bomb hit to finish first.
		GameObject.Find("Camera").animation.CrossFadeQueued("camAnimDead");
		
		yield return new WaitForSeconds (1); 
		gameOver.SetActive(false);
		rayon.SetActive(true);
		menuScore.SetActive(true);
		GameObject.Find("EcranScoreTypo").SendMessage("ShowScore");
		
		yield return new WaitForSeconds (2); 
	
		GameObject.Find("MusicIntro").audio.Play();
		GameObject.Find("MusicGame").audio.Stop();
		GameObject.Find("roue").GetComponent<rotateScene>().vitesse = 2 ;
		start.gameObject.SetActive(true);
	
	}
	
	
}
