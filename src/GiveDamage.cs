using UnityEngine;

public class GiveDamage : MonoBehaviour
{
    public int damage;
    Ayi ayi;
    // Start is called before the first frame update
    void Start()
    {
        ayi = FindObjectOfType<Ayi>();
    }

    /// <summary>
    /// Sets the flag on the player found in Start; Ayi subtracts the damage on its next Update.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag =="ayitag")
        {
            ayi.isHurt = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
