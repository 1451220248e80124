// The host's part: lays out one scene in code, as a scene file would, and plays a frame for each typed
// line "H V", or "H V fire" when Fire1 goes down in that frame.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// Builds one scene, then for each input line sets the movement axes, may press Fire1, runs one
// frame and prints one status line. Reading stops at end of input or once a script has requested a
// scene, and that request is printed last. The invariant culture makes float.Parse accept a dot as
// the decimal point and makes the output use one, whatever the machine's settings.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene.Load();
string line;
// The request is checked before each read, so no further line is consumed after the frame that
// asked for a new scene.
for (int frame = 1; SceneManager.requested == null && (line = Console.ReadLine()) != null; frame++)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A line with fewer than two words throws IndexOutOfRangeException and a word that is not a
    // number throws FormatException, which ends the run.
    Scene.Play(float.Parse(words[0]), float.Parse(words[1]), words.Length > 2 && words[2] == "fire");
    var ayi = Object.FindObjectOfType<Ayi>();
    var enemy = Object.FindObjectOfType<EnemyHealth>();
    // Only the enemy is null-checked, so its removal prints gone; a negative x scale prints left.
    Console.WriteLine($"{frame}: ayi {Show(ayi)} {(ayi.transform.localScale.x < 0 ? "left" : "right")} health {ayi.currentPlayerHealth}, "
        + $"bullets {Object.FindObjectsOfType<Projectile>().Length}, shots {ayi.GetComponent<AudioSource>().played.Count}, "
        + $"enemy {(enemy == null ? "gone" : $"{Show(enemy)} health {enemy.currentEnemyHealth}")}, chaser {Show(Object.FindObjectOfType<triggerdüsmani>())}");
}
if (SceneManager.requested != null)
{
    Console.WriteLine($"scene {SceneManager.requested}");
}

// Prints at most two decimals, so 1.5 shows as 1.5 and 3 as 3.
static string Show(Component c) => $"({c.transform.position.x:0.##}, {c.transform.position.y:0.##})";

public static class Scene
{
    public static void Load()
    {
        // Clears the scene, pending invokes, contacts and any scene request, so calling Load again
        // starts afresh.
        Host.Reset();
        Resources.Add("SoundEffects/Shoot", new AudioClip { name = "Shoot" });
        var bullet = Body("Bullet", 0, 0, 0.2f, "vurucu");
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<Projectile>().bulletSpeed = 10;
        Resources.Add("Bullet", bullet);

        var player = Body("Ayi", 0, 0, 0.5f, "ayitag");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Ayi>().ayihizi = 5;
        player.AddComponent<PlayerInput>();
        var firePoint = new GameObject("FirePoint").transform;
        // As a child one unit in front, the fire point follows the player and moves to its other
        // side when the x scale turns negative.
        firePoint.parent = player.transform;
        firePoint.localPosition = new Vector3(1, 0);

        var enemy = Body("Enemy", 6, 0, 2);
        enemy.AddComponent<EnemyHealth>();
        enemy.AddComponent<GiveDamageToEnemy>().damage = 50;
        enemy.AddComponent<GiveDamage>().damage = 10;
        var chase = enemy.AddComponent<düsman>();
        chase.tibbers = player.transform;
        chase.Karakterhız = 2;

        var chaser = Body("Chaser", 30, 30, 0.5f).AddComponent<triggerdüsmani>();
        chaser.fare = player.transform;
        chaser.Karakterhız = 1;

        Body("Teras door", 0, 5, 0.5f, "isinla");
        Body("Koridor door", 0, -5, 0.5f, "isinlakoridora");
        Body("Way out", -5, 0, 0.5f, "kazandin");
    }

    public static void Play(float h, float v, bool fire)
    {
        Input.SetAxis("Horizontal", h);
        Input.SetAxis("Vertical", v);
        if (fire)
        {
            Input.PressButton("Fire1");
        }
        Host.Play();
    }

    static GameObject Body(string name, float x, float y, float radius, string tag = "Untagged")
    {
        var body = new GameObject(name) { tag = tag };
        body.transform.position = new Vector3(x, y);
        body.AddComponent<Collider2D>().radius = radius;
        return body;
    }
}
