using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Fires one ring of types[0] shots when the object starts, using the inspector values for count,
/// speed, radius and span.
/// </summary>
public class bulletPattern : MonoBehaviour
{
  public GameObject[] types;
  public Transform firePt;
  public int numFired;
  public float speed;
  public float r;
  private float x;
  private float y;
  public Transform player;
  public int span=1;
  // Use this for initialization
  void Start()
  {
    Ring();
  }

  void Ring(float start = Mathf.PI)
  {
    float offset = (2 * Mathf.PI) / numFired;
    // Integer division: numFired 8 with span 2 runs i = 1 to 4, giving four shots π/4 apart.
    for (int i = 1; i <= numFired/span; i++)
    {
      x = r * Mathf.Cos(offset * i + start);
      y = r * Mathf.Sin(offset * i + start);
      Vector3 pos = new Vector3(x, y);
      GameObject shot;
      float angle = offset * i * 180 / Mathf.PI;
      // Each shot starts at firePt minus r along its angle and moves along that same vector times
      // speed, so it crosses firePt after 1/speed seconds.
      shot = Instantiate(types[0], firePt.position - pos, Quaternion.AngleAxis(angle + 90, Vector3.forward));
      shot.GetComponent<Rigidbody2D>().velocity = new Vector2(x * speed, y * speed);
    }
  }
  void Single()
  {
    Instantiate(types[0], firePt.position, Quaternion.identity);
  }
  // Update is called once per frame
  void Update()
  {
  }
}
