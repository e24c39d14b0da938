/*
 * Checks the combat phase of MainGame. Night loads the scene, runs any daytime commands and then
 * starts the night, so each test that uses it begins with the wave already spawned. The tests
 * cover the night's setup, the player's left-click attack and its knockback, and enemies homing on
 * the player. They also cover damage from enemies and spikes, game over and reload, the new day
 * after the last enemy dies, and right clicks on placed tiles.
 */
using UnityEngine;
using Xunit;
using static Play;

public class NightTests
{
    /// <summary>
    /// The first enemy found. Tests place it at (1.5, -2.5) to put it within the attack's reach.
    /// </summary>
    private static FollowPlayer Enemy => All<FollowPlayer>()[0];
    private static bool GameOver => Get<GameObject>(All<GameOverManager>()[0], "gameOverPanel").activeSelf;

    private static void Night(params string[] commands)
    {
        Start("MainGame", "wait 1");
        Do(commands);
        Do("click UIManagement.StartNight", "wait 1");
    }

    [Fact]
    public void StartingTheNightSpawnsTheWave()
    {
        Night();
        Assert.Equal(Phase.CombatPhase, Game.Phase);
        Assert.Equal(Get<Color>(Game, "nightColor"), Camera.main.backgroundColor);
        Assert.True(Get<GameObject>(Game, "spikes").activeSelf);
        Assert.True(Get<GameObject>(Game, "lifeBars").activeSelf);
        Assert.False(UIManagement.Instance.gameObject.activeSelf);
        Assert.Equal("NightTheme", All<AudioSource>()[0].clip.name);
        Assert.False(All<Void>()[0].GetComponent<Animator>().GetBool("isDay"));
        Assert.InRange(Assert.Single(All<FollowPlayer>()).transform.position.y, 3.5f, 4.5f);
        Assert.Equal(1, Get<int>(CombatPhaseManager.Instance, "numberOfEnemiesInScene"));
    }

    [Fact]
    public void ALeftClickHitsTheEnemyInReach()
    {
        Night();
        Enemy.transform.position = new Vector3(1.5f, -2.5f, 0);
        Assert.Contains("sound Attack", Printed("key Mouse0", "wait 1"));
        // One hit leaves the enemy at 1 health and pushes it toward positive x.
        Assert.Equal(1, Get<int>(Enemy, "_actualHealth"));
        Assert.True(Enemy.GetComponent<Rigidbody2D>().velocity.x > 0);
    }

    [Fact]
    public void NoAttackByDay()
    {
        Start("MainGame", "wait 1");
        Assert.DoesNotContain("Attack", Printed("key Mouse0", "wait 1"));
    }

    [Fact]
    public void TheLastDeathStartsANewDayWithOneEnemyMoreAndFullHealth()
    {
        Night("click UIManagement.SwitchToWhiteTile", "mouse 580 180", "key Mouse0", "wait 1");
        // The three damage taken here makes the bar's return to 1 below show that the new day
        // restores full health.
        Health.TakeDamage(3, Vector2.down);
        // Two hits kill the first night's single enemy. It is put back in reach before each hit,
        // because the first hit knocks it away.
        for (int hit = 0; hit < 2; hit++)
        {
            Enemy.transform.position = new Vector3(1.5f, -2.5f, 0);
            Do("key Mouse0", "wait 20");
        }
        Assert.Equal(Phase.BuildingPhase, Game.Phase);
        Assert.Empty(All<FollowPlayer>());
        Assert.Empty(All<Tile>());
        Assert.Equal(3, Creator.whiteTiles);
        Do("click UIManagement.StartNight", "wait 1");
        // The second night spawns two enemies, one more than the first.
        Assert.Equal(2, All<FollowPlayer>().Length);
        Assert.Equal(1f, Bar);

        // Two killing hits in one frame: the enemy dies once, and the other keeps the night going.
        FollowPlayer first = Enemy;
        first.TakeHit(2, Vector2.down);
        first.TakeHit(2, Vector2.down);
        Do("wait 1");
        Assert.Equal(Phase.CombatPhase, Game.Phase);
    }

    [Fact]
    public void EnemiesFlyAtThePlayerAndStopWhenHit()
    {
        Night();
        Vector3 Gap() => Player.transform.position - Enemy.transform.position;
        float distance = Gap().magnitude, angle = Vector3.Angle(Enemy.transform.up, Gap());
        Do("wait 10");
        Assert.True(Gap().magnitude < distance && Vector3.Angle(Enemy.transform.up, Gap()) < angle);

        Enemy.transform.position = new Vector3(1.5f, -2.5f, 0);
        // For 19 frames after the hit, the knockback keeps the enemy moving toward positive x; by
        // frame 22 it flies back toward the player.
        Do("key Mouse0", "wait 19");
        Assert.True(Enemy.GetComponent<Rigidbody2D>().velocity.x > 0);
        Do("wait 3");
        Assert.True(Enemy.GetComponent<Rigidbody2D>().velocity.x < 0);
    }

    [Fact]
    public void EnemiesAndSpikesHurtAndKnockThePlayerBack()
    {
        Night("axis 1");
        // Touching the enemy costs 0.3 of the bar (1 to 0.7). The spikes, reached at (-3, -5.4),
        // cost a further 0.2 (down to 0.5).
        Enemy.transform.position = new Vector3(0.8f, -2.5f, 0);
        Do("wait 1");
        Assert.Equal(0.7f, Bar);
        Do("wait 5");
        // The knockback first drives the player toward negative x; with axis 1 still held, it
        // moves right again later.
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.x < 0);
        Do("wait 10");
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.x > 0);

        Player.transform.position = new Vector3(-3, -5.4f, 0);
        Do("wait 1");
        Assert.Equal(0.5f, Bar);
    }

    [Fact]
    public void HealthAtZeroByNightEndsTheGameAndReloadRetries()
    {
        Night();
        Health.TakeDamage(10, Vector2.down);
        Do("wait 1");
        Assert.True(GameOver);
        Do("click ReloadScene.Reload", "wait 1");
        Assert.False(GameOver);
        Assert.Equal(Phase.BuildingPhase, Game.Phase);
    }

    [Fact]
    public void DamageByDayEndsNoGameUntilTheNight()
    {
        Start("MainGame", "wait 1");
        Health.TakeDamage(10, Vector2.down);
        Do("wait 1");
        // By day, zero health ends nothing; game over waits until the night starts.
        Assert.False(GameOver);
        Do("click UIManagement.StartNight", "wait 1");
        Assert.True(GameOver);
    }

    [Theory]
    [InlineData("White", 0.8f, 0)]
    [InlineData("Black", 0.5f, 1)]
    public void ARightClickOnAWhiteTileHealsAndBreaksIt(string type, float bar, int tilesLeft)
    {
        Night("click UIManagement.SwitchTo" + type + "Tile", "mouse 400 150", "key Mouse0", "wait 2");
        Health.TakeDamage(5, Vector2.down);
        string printed = Printed("wait 1", "key Mouse1", "wait 1");
        Assert.Equal(bar, Bar);
        Assert.Equal(tilesLeft, All<Tile>().Length);
        Assert.Equal(tilesLeft == 0, printed.Contains("sound BreakTile"));
    }
}
