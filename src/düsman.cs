/*
 * Moves this object toward tibbers while an ayitag collider is inside its trigger: entering sets
 * Haraketizni, leaving clears it, and Update chases only while it is set.
 */
using UnityEngine;

public class düsman : MonoBehaviour
{
    public Transform tibbers;
    public bool Haraketizni;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    

    // Update is called once per frame
    void Update()
    {
        if (Haraketizni)
        {
            KarakterKovalama();
        }
    }
    void OnTriggerEnter2D (Collider2D col)
    {
        if(col.tag == "ayitag")
        {
            Haraketizni = true;
        }
    }
    public float Karakterhız;
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "ayitag")
        {
            Haraketizni = false;
        }
    }
    void KarakterKovalama()
    {
        // MoveTowards caps each step at speed times frame time and stops on the target without
        // overshooting.
        transform.position = Vector3.MoveTowards(transform.position, tibbers.position, Karakterhız * Time.deltaTime);
    }
}
