/*
 * Drives a 2D character from the horizontal and vertical input axes, mirrors it to face its
 * horizontal direction, and loads a scene when it enters a trigger whose tag it knows. Damage
 * arrives as the isHurt flag, which another component sets; each Update applies it using the
 * damage of the GiveDamage found in Start, then clamps health to its maximum. ShootProjectile,
 * called from outside, spawns the loaded bullet prefab at the FirePoint child. Start fills the
 * references that movement, damage and shooting use, so it has to run before them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ayi : MonoBehaviour
{
    public Rigidbody2D rb2d;
    public float ayihizi;
    bool facingRight = true;
    public float velocity = 1;
    internal int maxPlayerHealth = 20;
    public int currentPlayerHealth;
    internal bool isHurt;
    GiveDamage giveDamage;
    Transform firePoint;
    GameObject bullet;
    AudioSource auSource;
    AudioClip ac_Shoot;
    private void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        // Only one GiveDamage is looked up here, so every hit subtracts that object's damage,
        // whichever source set isHurt.
        giveDamage = FindObjectOfType<GiveDamage>();
        currentPlayerHealth = maxPlayerHealth;
        auSource = GetComponent<AudioSource>();
        ac_Shoot = Resources.Load("SoundEffects/Shoot") as AudioClip;
        firePoint = transform.Find("FirePoint");
        bullet = Resources.Load("Bullet") as GameObject ;
    }

    void FixedUpdate()
    {
        float h = Input.GetAxis("Horizontal");
        float v = Input.GetAxis("Vertical");
        // Each axis value scales ayihizi directly: with ayihizi 4, h 1 and v 0.5, the velocity is
        // (4, 2).
        rb2d.velocity = new Vector2(h * ayihizi, v * ayihizi);
        Flip(h);
    }

    void Flip(float h)
    {
        // A zero axis value leaves the facing unchanged, so the character keeps looking the way it
        // last moved.
        if ((h > 0 && !facingRight) || (h < 0 && facingRight))
        {
            facingRight = !facingRight;
            
            Vector2 localScale = transform.localScale;
            localScale.x *= -1;
            transform.localScale = localScale;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "isinla")
        {
            SceneManager.LoadScene("Teras");
        }
        else if (other.tag == "isinlakoridora")
        {
            SceneManager.LoadScene(0);
        }
        else if (other.tag == "isinladepo")
        {
            SceneManager.LoadScene("Depo");
        }
        else if (other.tag == "isinlakitap")
        {
            SceneManager.LoadScene("Kitap");
        }
        else if (other.tag == "isinlakoridor2")
        {
            SceneManager.LoadScene("Koridor2");
        }
        else if (other.tag == "isinlaaile")
        {
            SceneManager.LoadScene("Aile");
        }
        else if (other.tag == "isinlacocuk")
        {
            SceneManager.LoadScene("Cocuk");
        }
        else if (other.tag == "isinlamutfak")
        {
            SceneManager.LoadScene("Mutfak");
        }
        else if (other.tag == "isinlabanyo")
        {
            SceneManager.LoadScene("Banyo");
        }
        else if (other.tag == "kazandin")
        {
            SceneManager.LoadScene("Kazandın");
        }
        else if (currentPlayerHealth <= 0)
        {
            SceneManager.LoadScene("Kaybettin");
        }
        
    }

    public void ShootProjectile()
    {
        GameObject newBullet = Instantiate(bullet);
        newBullet.transform.position = firePoint.transform.position;
        newBullet.transform.rotation = firePoint.transform.rotation;
        auSource.PlayOneShot(ac_Shoot);
        auSource.pitch = Random.Range(.8f, 1.1f);
        // A negative x scale means Flip has mirrored the character. The speed is changed here,
        // before the bullet's Start runs on a later frame and applies its impulse.
        if (transform.localScale.x < 0)
        {
            newBullet.GetComponent<Projectile>().bulletSpeed *= -1f;
        }
        else
        {
            newBullet.GetComponent<Projectile>().bulletSpeed *= 1f;
        }
    }
    private void Update()
    {
        ReduceHealth();
        if (currentPlayerHealth > maxPlayerHealth)
        {
            currentPlayerHealth = maxPlayerHealth;
        }
    }

    void ReduceHealth()
    {
        if (isHurt)
        {
            currentPlayerHealth -= giveDamage.damage;
            isHurt = false;
            // The trigger's own health check ran before this damage landed, so a fatal hit loses here.
            if (currentPlayerHealth <= 0)
            {
                SceneManager.LoadScene("Kaybettin");
            }
        }
    }
}
