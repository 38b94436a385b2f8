using UnityEngine.UI;
using UnityEngine;

public class boss1: MonoBehaviour
{
  public GameObject[] types;
  public Transform firePt;
  private float timer;
  public float fireRate;
  public float r;
  private float x;
  private float y;
  float off = 0.2f;
  int health = 1000;
  // Use this for initialization
  void Start()
  {
   
  }
  /// <summary>
  /// Spawns numFired/span projectiles spaced 2π/numFired apart from start; e.g. numFired 5 with
  /// span 5 fires one.
  /// </summary>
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
      // Shots spawn at firePt minus the offset yet move along +offset, so each one starts opposite
      // its travel direction.
      shot = Instantiate(bul, firePt.position - pos, Quaternion.AngleAxis(angle - 90, Vector3.forward));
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
      for (int i = 1; i < 6; i++)
      {
        for (int j = 1; j < 5; j++)
        {
          // off grows by 0.1 rad per group of rings, so the pattern keeps rotating over time.
          off = off + 0.1f;
          Ring(types[0], 5, 10, ((2 * Mathf.PI / 5) * i) + ((2 * j) * Mathf.PI / 32) + off, 5);
          Ring(types[0], 5, 10, ((2 * Mathf.PI / 5) * i) + ((2 * j) * Mathf.PI / 32) + (3 * Mathf.PI / 5)+ off, 5);
          // types[1] rings use negated angles, so they spin the opposite way to the types[0]
          // rings.
          Ring(types[1], 5, 10, -((2 * Mathf.PI / 5) * i) - ((2 * j) * Mathf.PI / 32) - off, 5);
          Ring(types[1], 5, 10, -((2 * Mathf.PI / 5) * i) - ((2 * j) * Mathf.PI / 32) - (3 * Mathf.PI / 5) - off, 5);
        }
      }
      timer = timer + fireRate;
    }
    else if (timer < 0) { timer = 0; }
    else timer = timer - Time.deltaTime;
  }
}
