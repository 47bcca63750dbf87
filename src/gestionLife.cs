/*
 * Shows the player's remaining lives, held in lifeInt, as three icon textures and ends the round
 * when they run out. Other scripts lower lifeInt directly. Update then clamps it, and LifeUpdate
 * reapplies the matching textures every frame. At zero or below, Restart stops the wheel and mole
 * spawning, waits half a second, refills the lives, sends Restart to the Camera object and
 * deactivates this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gestionLife : MonoBehaviour
{
    public GameObject life1;
    public GameObject life2;
    public GameObject life3;
    public Texture2D lifeOk;
    public Texture2D lifePerdu;
    public int lifeInt;

    // Use this for initialization
    public virtual void Start ()
    {
        lifeInt=3;
        life1.renderer.material.mainTexture=lifeOk;
        life2.renderer.material.mainTexture=lifeOk;
        life3.renderer.material.mainTexture=lifeOk;
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        // Only values up to 3 change the icons, so anything higher is held at 3.
        if(lifeInt>3)
            lifeInt=3;
        LifeUpdate();
    }

    public virtual void LifeUpdate ()
    {
        //vie : 3
        if(lifeInt==3)
        {
            life1.renderer.material.mainTexture=lifeOk;
            life2.renderer.material.mainTexture=lifeOk;
            life3.renderer.material.mainTexture=lifeOk;
        }
        //vie : 2
        if(lifeInt==2)
        {
            life1.renderer.material.mainTexture=lifeOk;
            life2.renderer.material.mainTexture=lifeOk;
            life3.renderer.material.mainTexture=lifePerdu;
            // Icons are lost from the third toward the first, so at 2 lives life3 switches to
            // lifePerdu and plays its animation.
            life3.animation.Play();
        }
        //vie : 1
        if(lifeInt==1)
        {
            life1.renderer.material.mainTexture=lifeOk;
            life2.renderer.material.mainTexture=lifePerdu;
            life3.renderer.material.mainTexture=lifePerdu;
            life2.animation.Play();
        }
        //vie : 0
        if(lifeInt<=0)
        {
            life1.renderer.material.mainTexture=lifePerdu;
            life2.renderer.material.mainTexture=lifePerdu;
            life3.renderer.material.mainTexture=lifePerdu;
            life1.animation.Play();
            StartCoroutine(Restart());
        }
    }

    public virtual IEnumerator Restart ()
    {
        GameObject.Find("roue").GetComponent<rotateScene>().vitesse=0;
        GameObject.Find("GenerationMole").GetComponent<MoleGeneration>().gameIsPlay=false;
        yield return new WaitForSeconds(0.5f);
        // lifeInt is reset before deactivation, so if the object is enabled again its Update shows
        // full icons instead of starting another Restart.
        lifeInt=3;
        GameObject.Find("Camera").SendMessage("Restart");
        gameObject.SetActive(false);
    }

    public virtual void RestartLife ()
    {
        lifeInt=3;
    }

    public virtual void Main ()
    {
    }
}
