using UnityEngine;

public class GiveDamageToEnemy : MonoBehaviour
{
    public float damage;
    EnemyHealth enemyHealth;
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only colliders tagged vurucu hurt this enemy; EnemyHealth must be on the same object.
        if (other.tag == "vurucu")
        {
            enemyHealth.gotDamage = true;

        }
    }
    // Start is called before the first frame update
    void Start()
    {
        enemyHealth = GetComponent<EnemyHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
