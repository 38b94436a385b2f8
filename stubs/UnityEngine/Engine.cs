// A plain stand-in for the Unity engine, which can't be had here: the frame that the engine runs,
// input, screen, physics, camera and scenes, with the handles that the host's part needs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public static class Engine
  {
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<GameObject> destroyed = new List<GameObject>();

    static List<T> Active<T>()
    {
      return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
    }

    // One frame, called by the host with its step.
    public static void Frame(float step)
    {
      Time.deltaTime = step;
      List<MonoBehaviour> scripts = Active<MonoBehaviour>();
      foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.gameObject.activeInHierarchy))
      {
        script.started = true;
        Call(script, "Start");
      }
      foreach (MonoBehaviour script in scripts.Where(s => s.started && s.gameObject.activeInHierarchy))
      {
        Call(script, "Update");
      }
      foreach (Rigidbody2D body in Active<Rigidbody2D>())
      {
        body.transform.position += new Vector3(body.velocity.x, body.velocity.y) * step;
      }
      List<Collider2D> colliders = Active<Collider2D>();
      Vector3[] at = colliders.Select(c => c.transform.position).ToArray();
      for (int i = 0; i < colliders.Count; i++)
      {
        for (int j = i + 1; j < colliders.Count; j++)
        {
          Collider2D a = colliders[i], b = colliders[j];
          float reach = a.radius + b.radius, dx = at[i].x - at[j].x, dy = at[i].y - at[j].y;
          if (dx * dx + dy * dy > reach * reach)
          {
            if (a.touching.Remove(b)) b.touching.Remove(a);
          }
          else if (a.touching.Add(b))
          {
            b.touching.Add(a);
            Send(a.gameObject, "OnTriggerEnter2D", b);
            Send(b.gameObject, "OnTriggerEnter2D", a);
          }
        }
      }
      List<Camera> cameras = Active<Camera>();
      foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
      {
        bool seen = cameras.Any(c => c.Sees(o.transform.position));
        if (o.visible && !seen) Send(o, "OnBecameInvisible");
        o.visible = seen;
      }
      destroyed.ForEach(Remove);
      destroyed.Clear();
      SceneManagement.SceneManager.Load();
    }

    static void Remove(GameObject o)
    {
      objects.Remove(o);
      o.transform.children.ForEach(child => Remove(child.gameObject));
    }

    static void Send(GameObject o, string message, params object[] args)
    {
      o.components.OfType<MonoBehaviour>().ToList().ForEach(script => Call(script, message, args));
    }

    // Messages reach private methods by name; a script's exception is logged and the frame goes on.
    static void Call(MonoBehaviour script, string message, params object[] args)
    {
      MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      try
      {
        method?.Invoke(script, args);
      }
      catch (TargetInvocationException e)
      {
        Console.Error.WriteLine(script.GetType().Name + "." + message + ": " + e.InnerException.Message);
      }
    }
  }

  public static class Time
  {
    public static float deltaTime;
  }

  public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, LeftShift, Z, X, R, Escape }

  public static class Input
  {
    static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

    // Set by the host: the keys held in the frame about to run.
    public static void Hold(IEnumerable<KeyCode> keys)
    {
      before = held;
      held = new HashSet<KeyCode>(keys);
    }

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

    public static float GetAxis(string axisName)
    {
      return axisName == "Horizontal" ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow) : Axis(KeyCode.UpArrow, KeyCode.DownArrow);
    }

    static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
  }

  public static class Screen
  {
    public static int width = 1920, height = 1080;
  }

  public static class Application
  {
    public static bool quit;

    public static void Quit()
    {
      quit = true;
    }
  }

  public class Rigidbody2D : Component
  {
    public Vector2 velocity;
  }

  // A circle, its radius set by the host.
  public class Collider2D : Component
  {
    public float radius;
    internal HashSet<Collider2D> touching = new HashSet<Collider2D>();
  }

  public class Camera : Component
  {
    public Rect rect = new Rect { width = 1, height = 1 };
    public float orthographicSize = 5;

    // The view is orthographicSize high each side of the camera, and as wide as its rect's shape on screen.
    internal bool Sees(Vector3 point)
    {
      float halfWidth = orthographicSize * rect.width * Screen.width / (rect.height * Screen.height);
      return Math.Abs(point.x - transform.position.x) <= halfWidth && Math.Abs(point.y - transform.position.y) <= orthographicSize;
    }
  }
}

namespace UnityEngine.SceneManagement
{
  public struct Scene
  {
    public string name;
  }

  public static class SceneManager
  {
    // The host's loaders, by scene name.
    public static Dictionary<string, Action> loaders = new Dictionary<string, Action>();
    static string active, asked;

    public static Scene GetActiveScene() => new Scene { name = active };

    public static void LoadScene(string sceneName)
    {
      asked = sceneName;
    }

    // Runs the load asked for: the scene's objects go and the host's loader builds it again.
    public static void Load()
    {
      if (asked == null) return;
      Engine.objects.Clear();
      Engine.destroyed.Clear();
      active = asked;
      asked = null;
      loaders[active]();
    }
  }
}

namespace UnityEngine.UI
{
}
