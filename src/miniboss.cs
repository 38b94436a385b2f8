using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Fires two rotating arcs and one sweeping single shot per volley on a fire-at-zero timer, and is
/// destroyed at zero health after 10-damage "shot" hits.
/// </summary>
public class miniboss : MonoBehaviour
{
  public GameObject[] types;
  public Transform firePt;
  public float r;
  private float x;
  private float y;
  public float fireRate;
  private float timer;
  /// <summary>
  /// s1 and s3 start π apart and both advance 2π/100 per volley, so their arcs stay on opposite
  /// sides as they turn; s2 advances 2π/16.
  /// </summary>
  float s1 = Mathf.PI;
  float s2 = Mathf.PI / 2;
  float s3 = 2 * Mathf.PI;
  int health = 1000;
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
    if (health <= 0) { Destroy(this.gameObject); }
    if (timer == 0)
    {
      // 32 shots with span 4 fires 8, at start + π/16 through start + π/2, which makes an arc
      // rather than a ring.
      Ring(types[1], 32, 4, s1, 4);
      // 16 with span 16 fires one shot at s2 + π/8, which sweeps a full turn every 16 volleys.
      Ring(types[0], 16, 10, s2, 16);
      Ring(types[1], 32, 4, s3, 4);
      s1 = s1 + (2 * Mathf.PI / 100);
      s2 = s2 + (2 * Mathf.PI / 16);
      s3 = s3 + (2 * Mathf.PI / 100);
      timer = timer + fireRate;
    }
    else if (timer < 0) { timer = 0; }
    else timer = timer - Time.deltaTime;
  }
}
