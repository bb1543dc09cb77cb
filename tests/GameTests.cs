/*
 * These tests check the game in scene 0 through the same Play.Start and Play.Step that play/ uses.
 * The constructor rebuilds everything for each test and runs one frame, so every Start has run
 * before a test begins. Tests then hold keys for counted frames, sometimes moving objects by hand,
 * and check transforms, texts and scene contents. They share static state, namely Engine.scene,
 * Time.deltaTime, Application.isPlaying and the singletons, which only this reset keeps apart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 0 as play/ runs it, one test at a time; the player starts high, out of reach of the random spawns.
public class GameTests
{
    readonly PlayerController player;
    readonly Transform body, sword;

    public GameTests()
    {
        // Load keeps kept objects, so without Clear the ones kept by an earlier test would carry
        // over.
        Engine.scene.Clear();
        (Score.Instance, DontDestroy.Instance) = (null, null);
        // EscapeQuits leaves this false, and Step would then run no frames.
        Application.isPlaying = true;
        Play.Start();
        player = Get<PlayerController>("Player");
        (body = player.transform).position = new Vector3(0, 100, 0);
        sword = GameObject.Find("Sword").transform;
        Play.Step("");
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// The check fails beyond 0.001 and shows the value it got.
    /// </summary>
    static void Near(Vector3 want, Vector3 got) => Assert.True((want - got).magnitude < 1e-3f, $"{got}");
    static Vector3 Facing(Transform t) => t.rotation * Vector3.forward;
    static GameObject[] Tagged(string tag) => Engine.scene.Where(g => g.CompareTag(tag)).ToArray();

    [Fact]
    public void DrivesAlongItsFacingAndTurns()
    {
        Play.Step("w x50");
        Play.Step("a x50");
        Play.Step("s x50");
        // The expected facing is 5 degrees off +z, since sin 5° ≈ 0.0872 and cos 5° ≈ 0.9962.
        Near(new Vector3(-0.0872f, 0, 0.9962f), Facing(body));
        Near(new Vector3(0.4358f, 100, 0.019f), body.position);
        Assert.Equal("HP : 10 Kills : 0", player.CounterText.text + " " + player.KillText.text);
    }

    [Fact]
    public void PowerUpIsTakenForOneHp()
    {
        Tagged("Good").Single().transform.position = body.position;
        Play.Step("");
        Assert.Empty(Tagged("Good"));
        Assert.Equal("HP : 11", player.CounterText.text);
    }

    [Fact]
    public void CameraFollowsAndTurnsWithThePlayer()
    {
        var camera = GameObject.Find("Main Camera").transform;
        Play.Step("w d x50");
        // The offset is checked in world axes, after the player has turned.
        Near(body.position + new Vector3(0, 2, -5), camera.position);
        Near(Facing(body), Facing(camera));
    }

    [Fact]
    public void EnemyChasesHurtsAndDiesOnTheSword()
    {
        var enemy = Tagged("Enemy").Single().transform;
        Assert.True(enemy.GetComponent<Enemy>().boom.isPlaying);
        enemy.position = body.position + new Vector3(0, 0, 5);
        // A pull of 10 for 0.2 s, in 0.01 s frames.
        Time.deltaTime = 0.01f;
        Play.Step("x20");
        // 20 frames of 0.01 s make 10 physics steps of 0.02 s. With mass 1, that gives 10 × 0.2 =
        // 2 toward -z.
        Assert.InRange(enemy.GetComponent<Rigidbody>().velocity.z, -2.2f, -1.6f);
        Near((body.position - enemy.position).normalized, Facing(enemy));

        // In, out, in on the side away from the sword, then onto the sword.
        foreach (var side in new[] { -1.3f, 5, -1.3f, 0.5f })
        {
            // At -1.3 the enemy sits past the body, 0.3 sword-lengths from it and 1.3 from the
            // sword. At 5 it is out of reach, so the next -1.3 counts as a fresh entry, and 0.5
            // lands it on the sword.
            enemy.position = sword.position + (sword.position - body.position) * side;
            Play.Step("x2");
        }
        // Two entries on the player take health from 10 to 8.
        Assert.Equal(8, player.health);
        Assert.DoesNotContain(enemy.gameObject, Engine.scene);
        Assert.Equal(1, player.kills);

        var fallen = Tagged("Enemy").First();
        fallen.transform.position = new Vector3(0, -11, 0);
        Play.Step("");
        Assert.DoesNotContain(fallen, Engine.scene);
    }

    [Fact]
    public void WavesGrowWhenNoEnemyIsLeft()
    {
        var at = Tagged("Good").Single().transform.position;
        Assert.All(new[] { at.x, at.z }, v => Assert.True(v == (int)v && v >= -18 && v <= 17));
        Object.Destroy(Tagged("Enemy").Single());
        Play.Step("x2");
        Assert.Equal((2, 2, "Wave : 2"), (Tagged("Enemy").Length, Tagged("Good").Length, Get<EnemySpawner>("EnemySpawner").waveCount.text));
    }

    [Fact]
    public void DeathBelowZeroHpReloadsTheScene()
    {
        var manager = Get<GameManager>("GameManager");
        player.health = 0;
        Play.Step("");
        Assert.True(manager.isGameActive);
        player.health = -1;
        Play.Step("");
        Assert.False(manager.isGameActive);
        // After the reload, Get finds the new scene's objects, while manager is still the old one.
        Assert.Equal((10, 1), (Get<PlayerController>("Player").health, Get<EnemySpawner>("EnemySpawner").waveNumber));
    }

    [Fact]
    public void ScoreIsHpPlusKillsTimesWaveAndOutlivesAReload()
    {
        (player.health, player.kills, Get<EnemySpawner>("EnemySpawner").waveNumber) = (8, 5, 3);
        Play.Step("");
        // The score is (8 + 5) × 3 = 39.
        Assert.Equal("Score : 39", Score.Instance.score.text);
        GameObject score = Score.Instance.gameObject, exit = GameObject.Find("ExitGame");
        player.health = -1;
        Play.Step("");
        Assert.Same(score, Engine.scene.Single(g => g.name == "Score"));
        Assert.Contains(exit, Engine.scene);
    }

    [Fact]
    public void SwordOrbitsSwingsAndHides()
    {
        Play.Step("x49");
        // These 49 frames plus the constructor's one make 50.
        Near(new Vector3(0, 0, -1), sword.localPosition);
        Play.Step("m0 x50");
        Assert.True(sword.localPosition.x > 0.6f);
        Play.Step("m1 x50");
        Assert.True(sword.localPosition.x < -0.6f);
        // e was not held the frame before, so GetKeyDown(KeyCode.E) fires. Find then gives null
        // for the hidden sword.
        Play.Step("e");
        Assert.Null(GameObject.Find("Sword"));
    }

    [Fact]
    public void EscapeQuits()
    {
        System.Console.SetIn(new System.IO.StringReader("escape\nw\n"));
        Play.Main();
        // The escape line stops Main, so the w line is left to read.
        Assert.Equal("w", System.Console.ReadLine());
    }
}
