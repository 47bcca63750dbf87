using UnityEngine;

[System.Serializable]
public class rotateSoleil : MonoBehaviour
{
    public float vitesse;

    // Use this for initialization
    public virtual void Start ()
    {
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        // Turns vitesse degrees per second about the local y axis.
        transform.Rotate(0,Time.deltaTime*vitesse,0);
    }

    public virtual void Main ()
    {
    }
}
