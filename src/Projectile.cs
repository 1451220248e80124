using UnityEngine;

public class Projectile : MonoBehaviour
{
    Rigidbody2D bulletBody;
    public float bulletSpeed;
    // Start is called before the first frame update
    void Start()
    {
        bulletBody = GetComponent<Rigidbody2D>();
        // bulletSpeed must be set before Start runs, which Ayi does right after Instantiate in the
        // same frame.
        bulletBody.AddForce(new Vector2(bulletSpeed, 0), ForceMode2D.Impulse);
        // Bullets live one second regardless of hits.
        Invoke("SelfDestroy", 1);
    }
    void SelfDestroy()
    {
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        
    }
}
