using UnityEngine;

[System.Serializable]
public class rotateScene : MonoBehaviour
{
    public float vitesse;

    // Use this for initialization
    public virtual void Start ()
    {
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        // Lerp between equal values returns vitesse, so this turns vitesse degrees per second; 0
        // stops it.
        transform.Rotate(0,0,Time.deltaTime*Mathf.Lerp(vitesse,vitesse,Time.deltaTime*2));
    }

    public virtual void Restart ()
    {
        vitesse=5;
    }

    public virtual void Main ()
    {
    }
}
