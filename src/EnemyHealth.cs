using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    int maxEnemyHealth = 100;
    public float currentEnemyHealth;
    internal bool gotDamage;
    GiveDamageToEnemy giveDamage;
    // Start is called before the first frame update
    void Start()
    {
        giveDamage = GetComponent<GiveDamageToEnemy>();
        currentEnemyHealth = maxEnemyHealth;
    }

    // Update is called once per frame
    void Update()
    {
        // One hit per frame at most; repeated triggers in a frame collapse into one flag.
        if (gotDamage)
        {
            currentEnemyHealth -= giveDamage.damage;
            gotDamage = false;
        }
        // Zero or below removes the enemy; overkill damage has no extra effect.
        if (currentEnemyHealth <= 0)
        {
            Destroy(gameObject);
        }
    }
}
