// The host's part, which the Unity editor's scene and the engine's loop do for the real game: it
// builds the scene, feeds the keys, runs the frames and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class game
{
  /// <summary>
  /// Counts Step calls since Begin. Step increments it after the engine frame, so the first Step
  /// reports frame=1.
  /// </summary>
  public static int frame;
  /// <summary>
  /// Counts how often Build has run. Step compares it before and after a frame to tell that the
  /// scene was loaded again.
  /// </summary>
  static int loads;
  /// <summary>
  /// Build reassigns first, second and player on every load, so they always refer to the current
  /// scene's objects.
  /// </summary>
  public static stage1 first;
  public static stage2 second;
  static GameObject player;
  /// <summary>
  /// Maps the lower-cased words of an input line to keys. Step drops any word that is not in this
  /// table.
  /// </summary>
  static readonly Dictionary<string, KeyCode> words = new Dictionary<string, KeyCode>
  {
    ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow,
    ["shift"] = KeyCode.LeftShift, ["z"] = KeyCode.Z, ["x"] = KeyCode.X, ["r"] = KeyCode.R, ["escape"] = KeyCode.Escape
  };

  static void Main(string[] args)
  {
    // Without the flags the screen is 1920 by 1080.
    Begin(Size(args, "-screen-width", 1920), Size(args, "-screen-height", 1080));
    string line;
    // The loop ends at the end of input, or once a script has called Application.Quit.
    while (!Application.quit && (line = Console.ReadLine()) != null)
    {
      Step(line).ForEach(Console.WriteLine);
    }
    // Prints a closing status unless the last frame already printed one, which happens on every
    // 60th frame.
    if (frame % 60 != 0) Console.WriteLine(Status());
  }

  static int Size(string[] args, string flag, int otherwise)
  {
    int i = Array.IndexOf(args, flag);
    // A flag given last, with no value after it, falls back to the default. A value that is not a
    // number makes int.Parse throw.
    return i >= 0 && i + 1 < args.Length ? int.Parse(args[i + 1]) : otherwise;
  }

  public static void Begin(int width, int height)
  {
    Screen.width = width;
    Screen.height = height;
    // Resetting here lets Begin be called again, as the tests do, and start from frame 0 with no
    // pending quit.
    frame = loads = 0;
    Application.quit = false;
    // Holding no keys means that every key on the first line counts as newly pressed for
    // GetKeyDown.
    Input.Hold(new KeyCode[0]);
    SceneManager.loaders["stage"] = Build;
    // LoadScene only records the request. Load runs Build straight away, so the scene exists
    // before the first Step.
    SceneManager.LoadScene("stage");
    SceneManager.Load();
  }

  // Runs one frame with the keys named on the line, and returns what it prints.
  public static List<string> Step(string line)
  {
    // Split() splits on whitespace, so "left x" holds LeftArrow and X.
    Input.Hold(line.ToLowerInvariant().Split().Where(words.ContainsKey).Select(word => words[word]));
    // Records whether win and lose were already showing, so that a line is printed only on the
    // frame they appear.
    bool won = GameObject.Find("win") != null, lost = GameObject.Find("lose") != null;
    // A restart asked for during the frame is carried out at its end by SceneManager.Load, which
    // runs Build and raises loads.
    int built = loads;
    Engine.Frame(1 / 60f);
    frame++;
    var printed = new List<string>();
    // The camera's rect is printed once, after the first frame has run the scripts' Start methods.
    if (frame == 1)
    {
      Rect view = GameObject.Find("Main Camera").GetComponent<Camera>().rect;
      printed.Add(string.Format(CultureInfo.InvariantCulture, "camera x={0} y={1} width={2} height={3}", view.x, view.y, view.width, view.height));
    }
    if (!won && GameObject.Find("win") != null) printed.Add("frame=" + frame + " win");
    if (!lost && GameObject.Find("lose") != null) printed.Add("frame=" + frame + " game over");
    if (loads > built) printed.Add("frame=" + frame + " restart");
    if (Application.quit) printed.Add("frame=" + frame + " quit");
    if (frame % 60 == 0) printed.Add(Status());
    return printed;
  }

  static string Status()
  {
    // Find sees only active objects. Once stage1 is gone, the wave is read from stage2.
    int wave = GameObject.Find("stage1") != null ? first.sCount : second.sCount;
    Vector3 at = player.transform.position;
    // InvariantCulture keeps the decimal point a dot, as in -1.14, whatever the machine's locale.
    return string.Format(CultureInfo.InvariantCulture, "frame={0} stage={1} wave={2} enemies={3} bullets={4} shots={5} lives={6} graze={7} player={8:F2},{9:F2}",
      frame, player.GetComponent<move>().stage, wave, Count("enemy"), Count("bullet"), Count("shot"),
      player.GetComponent<respawn>().lives, player.GetComponentInChildren<grazing>().totalgrazeCount, at.x, at.y);
  }

  public static int Count(string tag)
  {
    // Only active scene objects are counted. Prefabs kept out of the scene are not.
    return GameObject.FindGameObjectsWithTag(tag).Length;
  }

  // The scene, as the editor would hold it; every enemy sits inside its stage's play field.
  static void Build()
  {
    loads++;
    GameObject camera = Make("Main Camera", 0, 0);
    // The camera sees 2 units above and below its position.
    camera.AddComponent<Camera>().orthographicSize = 2;
    camera.AddComponent<screen>();
    camera.AddComponent<restart>();
    camera.AddComponent<quitLol>();
    GameObject spawn = Make("spawn", 0, -1.5f);
    player = Make("player", 0, -1.5f);
    // Hitbox and graze are circles of radius 0.02 and 0.15. They are parented to the player so
    // they follow it, and they keep their place at (0, -1.5).
    Make("hitbox", 0, -1.5f, "Untagged", 0.02f).AddComponent<lifeline>().transform.parent = player.transform;
    Make("graze", 0, -1.5f, "Untagged", 0.15f).AddComponent<grazing>().transform.parent = player.transform;
    Set(player.AddComponent<move>(), ("player", player), ("firePt", player.transform), ("shot", Shot("shot", "shot")));
    Set(player.AddComponent<respawn>(), ("spawnPt", spawn.transform), ("self", player), ("Camera", camera.transform),
      ("life", Make("life", 1.4f, 1.4f, "life", 0, true)), ("lose", Make("lose", 0, 0, "Untagged", 0, true)));

    // Both shots are prefabs that only their copies bring into the scene. The homing one carries
    // the homingBullet script as well.
    GameObject bullet = Shot("bullet", "bullet"), homing = Shot("homing", "bullet");
    Set(homing.AddComponent<homingBullet>(), ("speed", 0.6f));
    // Enemy makes prefabs, so these enemies stay out of the scene until a stage copies them.
    GameObject minion1 = Enemy<minion1>(0, 1.2f, homing), minion2 = Enemy<minion2>(0.4f, 1.2f, bullet, bullet);
    GameObject minion3 = Enemy<minion3>(0.8f, 1.65f, bullet), miniboss = Enemy<miniboss>(0, 3.8f, bullet, bullet);
    // Only this miniboss, the one used by stage two, gets the extra bulletPattern of 12 bullets at
    // speed 8.
    Set(miniboss.AddComponent<bulletPattern>(), ("types", new[] { bullet }), ("firePt", miniboss.transform),
      ("numFired", 12), ("speed", 8f), ("r", 0.1f), ("player", player.transform));
    GameObject next = Make("stage2", 0, 0);
    // While inactive, stage2's scripts neither start nor update. stage1 is given the object under
    // the field name stage2.
    next.SetActive(false);
    // Stage two reuses minion1 to minion3 and the miniboss with bulletPattern. Stage one gets its
    // own miniboss at y=1 without that pattern.
    second = Set(next.AddComponent<stage2>(), ("player", player), ("win", Make("win", 0, 3.23f, "Untagged", 0, true)),
      ("enemies", new[] { Enemy<minion4>(-1.1f, 0.4f, bullet), minion2, minion3, minion1, miniboss, Enemy<boss2>(0, 3.8f, bullet, bullet) }));
    first = Set(Make("stage1", 0, 0).AddComponent<stage1>(), ("camera", camera), ("player", player), ("respawn", spawn), ("stage2", next),
      ("enemies", new[] { minion1, minion2, minion3, Enemy<miniboss>(0, 1, bullet, bullet), Enemy<boss1>(0, 1.2f, bullet, bullet) }));
  }

  /// <summary>
  /// A non-prefab object joins the scene at once. A positive radius adds a circle collider.
  /// </summary>
  static GameObject Make(string name, float x, float y, string tag = "Untagged", float radius = 0, bool prefab = false)
  {
    var made = new GameObject(name, prefab) { tag = tag };
    made.transform.position = new Vector3(x, y);
    if (radius > 0) made.AddComponent<Collider2D>().radius = radius;
    return made;
  }

  static GameObject Shot(string name, string tag)
  {
    // The Rigidbody2D lets the engine move the shot by its velocity.
    GameObject shot = Make(name, 0, 0, tag, 0.02f, true);
    shot.AddComponent<Rigidbody2D>();
    shot.AddComponent<destroy>();
    return shot;
  }

  static GameObject Enemy<T>(float x, float y, params GameObject[] types) where T : MonoBehaviour, new()
  {
    // The object is named after the script's type, so a copy can be found with a name such as
    // "boss1".
    GameObject enemy = Make(typeof(T).Name, x, y, "enemy", 0.1f, true);
    // Every enemy gets the same fireRate of 1.5, r of 0.1 and speed of 1.
    Set(enemy.AddComponent<T>(), ("types", types), ("firePt", enemy.transform), ("fireRate", 1.5f), ("r", 0.1f), ("speed", 1f));
    return enemy;
  }

  // Sets the script's public fields that it has, as the editor's inspector does.
  static T Set<T>(T script, params (string name, object value)[] fields)
  {
    // GetField sees public fields only. A name the script lacks is skipped by ?., and a value of
    // the wrong type makes SetValue throw.
    foreach (var field in fields) typeof(T).GetField(field.name)?.SetValue(script, field.value);
    return script;
  }
}
