/*
 * Handles hits on a mole. Each Dead call flashes the model red for 0.15 s and removes one life.
 * When life reaches zero, it adds point to the GUIScore object's score, plays the tap animation
 * and removes objectToDestroy after one second. Destroy instead lowers lifeInt on iconeVie's
 * gestionLife and removes the object at once. Both Destroy paths retag the parent Untagged, while
 * Dead2 tags it spawnOK.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class functionDestroyParentMoleBleu : MonoBehaviour
{
    public GameObject bomb;
    public GameObject explosion;
    public GameObject objectToDestroy;
    public bool tir;
    public int life;
    public int point;
    public GameObject model3D;

    // Use this for initialization
    public virtual void Start ()
    {
        tir=false;
    }

    public virtual void JetteBomb ()
    {
        if(bomb)
            bomb.SendMessage("Active");
    }

    public virtual void Dead ()
    {
        StartCoroutine(ChangeColor());
        life--;
        // With life 2, the first Dead call leaves 1 and only flashes, and the second call reaches
        // 0 and scores.
        if(life<=0)
        {
            if(GameObject.Find("GUIScore"))
            {
                GameObject.Find("GUIScore").GetComponent<GUIScore>().point=GameObject.Find("GUIScore").GetComponent<GUIScore>().point+point;
            }
            gameObject.animation.CrossFade("moleTap");
            // Disabling the collider stops further hits during the one-second delay before
            // removal.
            gameObject.collider.enabled=false;
            Destroy2();
        }
    }

    public virtual void Dead2 ()
    {
        objectToDestroy.gameObject.transform.parent.gameObject.tag="spawnOK";
    }

    public virtual IEnumerator ChangeColor ()
    {
        Color colorOriginal;
        colorOriginal=model3D.renderer.material.color;
        model3D.renderer.material.color=Color.red;
        yield return new WaitForSeconds(0.15f);
        model3D.renderer.material.color=colorOriginal;
    }

    public virtual void Destroy ()
    {
        if(GameObject.Find("iconeVie"))
        {
            GameObject.Find("iconeVie").GetComponent<gestionLife>().lifeInt=GameObject.Find("iconeVie").GetComponent<gestionLife>().lifeInt-1;
        }
        objectToDestroy.gameObject.transform.parent.gameObject.tag="Untagged";
        Destroy(objectToDestroy);
    }

    public virtual void Destroy2 ()
    {
        objectToDestroy.gameObject.transform.parent.gameObject.tag="Untagged";
        Destroy(objectToDestroy,1);
    }

    public virtual void Main ()
    {
    }
}
