// A plain stand-in for the Unity engine, which can't be had here: objects, components and their copies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public class Object
  {
    public static GameObject Instantiate(GameObject original)
    {
      return Instantiate(original, original.transform.position, original.transform.rotation);
    }

    // Copies the object with its children and components; a reference to the original's own
    // objects points at the copy's.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
      var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
      GameObject copy = original.Copy(copies);
      foreach (var pair in copies.Where(pair => pair.Key is Component))
      {
        foreach (var field in pair.Key.GetType().GetFields())
        {
          object value = field.GetValue(pair.Key);
          field.SetValue(pair.Value, value != null && copies.TryGetValue(value, out object own) ? own : value);
        }
      }
      copy.transform.position = position;
      copy.transform.rotation = rotation;
      return copy;
    }

    // The object and its children leave the scene at the end of the frame.
    public static void Destroy(GameObject obj)
    {
      Engine.destroyed.Add(obj);
    }
  }

  public class GameObject : Object
  {
    public string name;
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new List<Component>();
    internal bool visible;
    bool active = true;

    // A prefab is kept out of the scene until it is instantiated.
    public GameObject(string name, bool prefab = false)
    {
      this.name = name;
      transform = AddComponent<Transform>();
      if (!prefab) Engine.objects.Add(this);
    }

    internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
      active = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
      return (T)Add(new T());
    }

    Component Add(Component component)
    {
      component.gameObject = this;
      components.Add(component);
      return component;
    }

    public T GetComponent<T>() where T : class
    {
      return components.OfType<T>().FirstOrDefault();
    }

    public T GetComponentInChildren<T>() where T : class
    {
      return GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
    }

    public static GameObject Find(string name)
    {
      return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
      return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    internal GameObject Copy(Dictionary<object, object> copies)
    {
      var copy = new GameObject(name) { tag = tag, active = active };
      copies[this] = copy;
      copies[transform] = copy.transform;
      foreach (Component component in components.Skip(1))
      {
        copies[component] = copy.Add((Component)Activator.CreateInstance(component.GetType()));
      }
      foreach (Transform child in transform.children)
      {
        child.gameObject.Copy(copies).transform.parent = copy.transform;
      }
      return copy;
    }
  }

  public class Component : Object
  {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : class
    {
      return gameObject.GetComponent<T>();
    }
  }

  public class MonoBehaviour : Component
  {
    internal bool started;
  }

  public class Transform : Component
  {
    public Vector3 localPosition;
    public Quaternion rotation = Quaternion.identity;
    internal List<Transform> children = new List<Transform>();
    Transform up;

    // Set by the host; the child keeps its place in the world.
    public Transform parent
    {
      get { return up; }
      set
      {
        Vector3 at = position;
        up = value;
        value.children.Add(this);
        position = at;
      }
    }

    public Vector3 position
    {
      get { return up == null ? localPosition : up.position + localPosition; }
      set { localPosition = up == null ? value : value - up.position; }
    }

    // Moves by the vector as given: the objects that the scripts translate are never turned.
    public void Translate(Vector3 translation)
    {
      localPosition = localPosition + translation;
    }
  }
}
