/*
 * Checks the gameplay scripts against the scene from Scene.Load, driving them frame by frame
 * through the stub engine and asserting positions, health, bullets and scene requests. xUnit
 * creates a new instance for each test, so the constructor reloads the scene before every test and
 * caches the player and the enemy's transform. The expected positions assume 0.5 a frame at full
 * axis: speed 5 over the stub's 0.1 s frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// One class, so that the tests run one at a time: the engine's state is global, as in Unity.
public class JobTests
{
    readonly Ayi ayi;
    readonly Transform enemy;

    public JobTests()
    {
        Scene.Load();
        ayi = Object.FindObjectOfType<Ayi>();
        enemy = Object.FindObjectOfType<EnemyHealth>().transform;
    }

    static void Walk(float h, float v, int frames, bool fire = false)
    {
        for (int i = 0; i < frames; i++)
        {
            // Fire1 is pressed only on the first frame, since a press lasts one frame; four frames
            // with fire give one shot.
            Scene.Play(h, v, fire && i == 0);
        }
    }

    static void At(float x, float y, Component c)
    {
        Assert.Equal(x, c.transform.position.x, 3);
        Assert.Equal(y, c.transform.position.y, 3);
    }

    [Fact]
    public void MovesByAxesAndStopsOnRelease()
    {
        Walk(1, 1, 2);
        At(1, 1, ayi);
        Walk(0, 0, 2);
        At(1, 1, ayi);
    }

    [Fact]
    public void FacesTheWayOfTravelAndKeepsItWithoutInput()
    {
        var firePoint = ayi.transform.Find("FirePoint");
        Walk(-1, 0, 1);
        Walk(0, 0, 1);
        Assert.Equal(-1, ayi.transform.localScale.x);
        // Facing left, the child at local (1, 0) sits at -0.5 - 1 = -1.5. After one frame to the
        // right the player is at 0 and the point at 1.
        At(-1.5f, 0, firePoint);
        Walk(1, 0, 1);
        At(1, 0, firePoint);
    }

    [Fact]
    public void ShootsBulletsThatWayForOneSecond()
    {
        var audio = ayi.GetComponent<AudioSource>();
        audio.pitch = 2;
        Walk(0, 0, 1, fire: true);
        var bullet = Object.FindObjectOfType<Projectile>();
        At(1, 0, bullet);
        Assert.Same(Resources.Load("SoundEffects/Shoot"), Assert.Single(audio.played));
        Assert.InRange(audio.pitch, 0.8f, 1.1f);
        Walk(-1, 0, 1);
        Walk(0, 0, 2, fire: true);
        Assert.Equal(10, bullet.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-10, Object.FindObjectsOfType<Projectile>()[1].GetComponent<Rigidbody2D>().velocity.x);
        // Counting from the frame it was fired, the first bullet is expected to be alive after
        // frame 11 and gone after frame 12.
        Walk(0, 0, 7);
        Assert.Contains(bullet, Object.FindObjectsOfType<Projectile>());
        Walk(0, 0, 1);
        Assert.DoesNotContain(bullet, Object.FindObjectsOfType<Projectile>());
    }

    [Theory]
    [InlineData(0, 1, "Teras")]
    [InlineData(0, -1, 0)]
    [InlineData(-1, 0, "Kazandın")]
    public void DoorsLoadTheirRooms(float h, float v, object room)
    {
        // Nine frames carry the player 4.5 units, leaving a gap of 0.5 to a door 5 away, which is
        // less than the two 0.5 radii. Eight frames would leave exactly 1, which is not an
        // overlap.
        Walk(h, v, 9);
        Assert.Equal(room, SceneManager.requested);
    }

    [Fact]
    public void EnemyHurtsThePlayerUntilItLoses()
    {
        Walk(1, 0, 8);
        Assert.Equal(10, ayi.currentPlayerHealth);
        ayi.currentPlayerHealth = 25;
        Walk(0, 0, 1);
        Assert.Equal(20, ayi.currentPlayerHealth);
        // With health at 0, walking away must not lose by itself; the lose scene is expected only
        // once the chaser is put on the player.
        ayi.currentPlayerHealth = 0;
        Walk(-1, 0, 3);
        Assert.Null(SceneManager.requested);
        Object.FindObjectOfType<triggerdüsmani>().transform.position = ayi.transform.position;
        Walk(0, 0, 1);
        Assert.Equal("Kaybettin", SceneManager.requested);
    }

    [Fact]
    public void AFatalHitLosesAtOnce()
    {
        Walk(1, 0, 8);
        Walk(-1, 0, 3);
        Walk(1, 0, 2);
        Assert.Equal("Kaybettin", SceneManager.requested);
    }

    [Fact]
    public void BulletsKillTheEnemy()
    {
        Walk(0, 0, 4, fire: true);
        Assert.Equal(50, enemy.GetComponent<EnemyHealth>().currentEnemyHealth);
        Walk(0, 0, 3, fire: true);
        Assert.NotNull(Object.FindObjectOfType<EnemyHealth>());
        Walk(0, 0, 1);
        Assert.Null(Object.FindObjectOfType<EnemyHealth>());
    }

    [Fact]
    public void OnlyTheirOwnTagsHurtOrStartTheChase()
    {
        Walk(0, 0, 5, fire: true);
        At(6, 0, enemy);
        Assert.Equal(20, ayi.currentPlayerHealth);
        Walk(1, 0, 8);
        Assert.Equal(50, enemy.GetComponent<EnemyHealth>().currentEnemyHealth);
    }

    [Fact]
    public void EnemyChasesOnlyWhileThePlayerIsInReach()
    {
        // Reach is the player's 0.5 radius plus the enemy's 2. After seven frames the gap is
        // exactly 2.5, not less, so the enemy first moves on the eighth frame, by 2 × 0.1 = 0.2.
        Walk(1, 0, 7);
        At(6, 0, enemy);
        Walk(1, 0, 1);
        At(5.8f, 0, enemy);
        Walk(-1, 0, 2);
        Walk(0, 0, 1);
        At(5.6f, 0, enemy);
        Walk(1, 0, 1);
        At(5.4f, 0, enemy);
        // Twenty still frames at 0.2 each close the 1.9 gap, so the enemy stops on the player at
        // 3.5.
        Walk(0, 0, 20);
        At(3.5f, 0, enemy);
    }

    [Fact]
    public void TriggerEnemyChasesThroughItsTriggers()
    {
        var chaser = Object.FindObjectOfType<triggerdüsmani>().transform;
        chaser.position = new Vector3(2, 0);
        // The chaser's speed of 1 gives 0.1 a frame, so six frames to the right leave it at 0.6
        // while the player has gone 3.
        Walk(0, 0, 1);
        At(1.9f, 0, chaser);
        Walk(0, 0, 30);
        At(0, 0, chaser);
        Walk(1, 0, 6);
        At(0.6f, 0, chaser);
    }
}
