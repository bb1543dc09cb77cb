// The start: does the engine's part, building scene 0 and running frames from typed input.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Play
{
    /// <summary>
    /// Counts frames over every Step call. Start does not reset it, and it leads each line that
    /// Step returns.
    /// </summary>
    static int frame;

    public static void Main()
    {
        Start();
        // Reads and runs one line at a time until the input ends or a frame sets
        // Application.isPlaying to false, so any later lines stay unread.
        for (string line; Application.isPlaying && (line = System.Console.ReadLine()) != null;) System.Console.WriteLine(Step(line));
    }

    public static void Start()
    {
        (Time.deltaTime, SceneManager.scenes) = (0.02f, [Scene]);
        // The 0.02 s frame set just above equals Time.fixedDeltaTime, so each frame runs exactly
        // one physics step.
        Engine.Load(0);
    }

    static void Scene()
    {
        Text hp = Make("HP").AddComponent<Text>(), kills = Make("Kills").AddComponent<Text>(), wave = Make("Wave").AddComponent<Text>();
        GameObject player = Make("Player", "Player"), camera = Make("Main Camera"), sword = Make("Sword", "Weapon");
        var controller = player.AddComponent<PlayerController>();
        (controller.CounterText, controller.KillText) = (hp, kills);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        camera.AddComponent<CameraFollow>().Player = player;
        // turnSpeed is read only once, here, while the scene is built.
        camera.AddComponent<CameraRotation>().speed = controller.turnSpeed;
        (sword.transform.parent, sword.transform.localPosition) = (player.transform, new Vector3(1, 0, 0));
        // The sword's localPosition of (1, 0, 0) is in the player's rotated frame, so its world
        // position follows the player's turns.
        sword.AddComponent<Collider>();
        sword.AddComponent<Swinger>();
        sword.AddComponent<SwordSwing>().objectToRotateAround = player.transform;
        sword.AddComponent<Count>().CounterText = kills;

        // Prefabs stay out of the scene.
        GameObject enemy = Make("Enemy", "Enemy"), powerUp = Make("PowerUp", "Good");
        // Every new GameObject joins Engine.scene in its constructor, so these two are taken out
        // again. The engine then runs no scripts or collisions on them, and Object.Instantiate can
        // still copy their components.
        Engine.scene.RemoveAll(g => g == enemy || g == powerUp);
        enemy.AddComponent<Rigidbody>();
        enemy.AddComponent<Collider>();
        enemy.AddComponent<Enemy>().boom = enemy.AddComponent<ParticleSystem>();
        powerUp.AddComponent<Collider>();
        var spawner = Make("EnemySpawner").AddComponent<EnemySpawner>();
        (spawner.waveCount, spawner.enemyPrefab, spawner.powerUpPrefab) = (wave, enemy, powerUp);

        Make("GameManager").AddComponent<GameManager>();
        Make("ExitGame").AddComponent<ExitGame>().gameObject.AddComponent<DontDestroy>();
        var score = Make("Score");
        score.AddComponent<Score>().score = score.AddComponent<Text>();
    }

    static string Pose(Transform t) => $"{t.position} facing {t.rotation * Vector3.forward}";

    static GameObject Make(string name, string tag = "Untagged") => new(name) { tag = tag };

    // One line: the words held (w s d a m0 m1 e escape) and xN for N frames.
    public static string Step(string line)
    {
        // Each line replaces the held set. For example, "w m0 x50" holds w and "mouse 0" for 50
        // frames, and empty input runs one frame with nothing held.
        var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        Input.held.Clear();
        Input.held.UnionWith(words.Select(w => w[0] == 'm' ? "mouse " + w[1..] : w));
        // If there are several xN words, the last one wins. With none, the count is 1, and a word
        // such as "xq" throws in int.Parse.
        int times = words.Where(w => w[0] == 'x').Select(w => int.Parse(w[1..])).LastOrDefault(1);
        for (int i = 0; i < times && Application.isPlaying; i++, frame++) Engine.Frame();

        // The sword is looked up in Engine.scene rather than by GameObject.Find, which skips
        // inactive objects, so a hidden sword is still reported.
        var sword = Engine.scene.First(g => g.name == "Sword");
        return $"{frame} | {string.Join(" | ", Object.FindObjectsOfType<Text>().Select(t => t.text))} | player {Pose(GameObject.Find("Player").transform)} | camera {Pose(GameObject.Find("Main Camera").transform)}"
            + $" | sword {sword.transform.localPosition} {(sword.activeSelf ? "shown" : "hidden")} | enemies {Object.FindObjectsOfType<Enemy>().Length}"
            + $" | power-ups {string.Join(" ", Engine.scene.Where(g => g.CompareTag("Good")).Select(g => g.transform.position))}";
    }
}
