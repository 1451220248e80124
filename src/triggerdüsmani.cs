/*
 * Moves this object toward fare at Karakterhız units per second whenever Haraketizni is set. The
 * flag starts true, so chasing begins on the first frame without any trigger.
 */
using UnityEngine;

public class triggerdüsmani : MonoBehaviour
{
    public Transform fare;
    public bool Haraketizni = true;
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
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "zararsiz")
        {
            Haraketizni = true;
        }
    }
    public float Karakterhız;
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "zararsiz")
        {
            Haraketizni = true;
        }
    }
    void KarakterKovalama()
    {
        // The step is scaled by Time.deltaTime, so the speed stays the same at any frame rate.
        transform.position = Vector3.MoveTowards(transform.position, fare.position, Karakterhız * Time.deltaTime);
    }
}
