using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Alternates two 16-shot rings, types[0] at speed 6 and types[1] at speed 12, each time its timer
/// returns to zero. Thirty hits tagged "shot" destroy it.
/// </summary>
public class minion2 : MonoBehaviour
{
  public GameObject[] types;
  public Transform firePt;
  private float timer;
  public float fireRate;
  public float r;
  private float x;
  private float y;
  bool swap;
  int health = 300;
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
      // The rotation uses only offset * i, without start, while position and velocity both include
      // start.
      float angle = offset * i * 180 / Mathf.PI;
      shot = Instantiate(bul, firePt.position - pos, Quaternion.AngleAxis(angle, Vector3.forward));
      // Velocity is speed times the spawn offset vector, so the actual speed scales with r: r 0.1
      // and speed 6 give 0.6 units per second.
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
    if (health <= 0) { Destroy(this.gameObject); }
    if (timer == 0)
    {
      if (!swap)
      {
        Ring(types[0], 16, 6, Mathf.PI, 1);
        swap = true;
      }
      else
      {
        Ring(types[1], 16, 12, Mathf.PI, 1);
        swap = false;
      }
      timer = timer + fireRate;
    }
    else if (timer < 0) { timer = 0; }
    else timer = timer - Time.deltaTime;
  }
}
