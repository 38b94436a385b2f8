using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Fires alternating 32-shot rings of types[0] at speed 15, interleaved by half a step and turning
/// a little every frame. Forty hits tagged "shot" destroy it.
/// </summary>
public class minion3 : MonoBehaviour
{
  public GameObject[] types;
  public Transform firePt;
  private float timer;
  public float fireRate;
  public float r;
  private float x;
  private float y;
  bool swap;
  float off = Mathf.PI/64;
  int health = 400;
  // Use this for initialization
  void Start()
  {
  }
  void Ring(GameObject bul, int numFired, float speed, float start = Mathf.PI, int span = 1)
  {
    float offset = (2 * Mathf.PI) / numFired;
    for (int i = 1; i <= numFired / span; i++)
    {
      x = r * Mathf.Cos(offset * i + start);
      y = r * Mathf.Sin(offset * i + start);
      Vector3 pos = new Vector3(x, y);
      GameObject shot;
      float angle = (offset * i + start) * 180 / Mathf.PI;
      shot = Instantiate(bul, firePt.position - pos, Quaternion.AngleAxis(angle, Vector3.forward));
      shot.GetComponent<Rigidbody2D>().velocity = new Vector2(x * speed, y * speed);
    }
  }
  void OnTriggerEnter2D(Collider2D col)
  {
    if (col.gameObject.tag == "shot")
    {
      health = health - 10;
    }
  }
  // Update is called once per frame
  void Update()
  {
    // This advances every frame, not every volley, so how far the ring turns between volleys
    // depends on frame rate; 128 frames make a full turn.
    off = off + (Mathf.PI) / 64;
    if (health <= 0) { Destroy(this.gameObject); }
    if (timer == 0)
    {
      if (!swap)
      {
        Ring(types[0], 32, 15, Mathf.PI+off, 1);
        swap = true;
      }
      else
      {
        // Subtracting π/32, half of the π/16 spacing, places this ring's shots between the
        // previous ring's.
        Ring(types[0], 32, 15, Mathf.PI - Mathf.PI/32 + off, 1);
        swap = false;
      }
      timer = timer + fireRate;
    }
    else if (timer < 0) { timer = 0; }
    else timer = timer - Time.deltaTime;
  }
}
