using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    Ayi ayi;
    // Start is called before the first frame update
    void Start()
    {
        ayi = GetComponent<Ayi>();
    }

    // Update is called once per frame
    void Update()
    {
        // Input is read in Update because button-down state lasts one frame and could be missed in
        // FixedUpdate.
        if (Input.GetButtonDown("Fire1"))
        {
            ayi.ShootProjectile();
        }
    }
}
