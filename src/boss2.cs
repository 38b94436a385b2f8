/*
 * Fires ring volleys on a self-resetting timer and loses 10 health per "shot" hit until it is
 * destroyed at zero. Update fires only when the timer is exactly 0, then adds fireRate and counts
 * down by frame time. A frame that finds the timer below zero snaps it back to 0 so that the next
 * frame fires.
 */
using UnityEngine.UI;
using UnityEngine;

public class boss2 : MonoBehaviour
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
  bool swap;
  /// <summary>
  /// Start angle of the six-shot ring. Adding 2π/28 per volley turns it once every 28 volleys, and
  /// Ring's local offset shadows it.
  /// </summary>
  float offset = 2 * Mathf.PI / 28;
  // Use this for initialization
  void Start()
  {
  }
  void Ring(GameObject bul, int numFired, float speed,float start=Mathf.PI,int span=1)
  {
    float offset = (2 * Mathf.PI) / numFired;
    for(int i=1; i <= numFired/span;i++)
    {
      x = r * Mathf.Cos(offset * i + start);
      y = r * Mathf.Sin(offset * i +start);
      Vector3 pos = new Vector3(x, y);
      GameObject shot;
      float angle = (offset *i + start) * 180 / Mathf.PI;
      shot = Instantiate(bul, firePt.position - pos, Quaternion.AngleAxis(angle-90, Vector3.forward));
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
      offset = offset + (2 * Mathf.PI / 28);
      if (!swap)
      {
        Ring(types[0], 6, 6,offset, 1);
        Ring(types[1], 32, 4,0,1);
        swap = true;
      }
      else
      {
        Ring(types[0], 6, 6,offset, 1);
        // π/32 is half of the 2π/32 spacing, so this ring's shots land between the previous
        // ring's.
        Ring(types[1], 32, 4, Mathf.PI / 32, 1);
        swap = false;
      }
      timer = timer + fireRate;
    }
    else if (timer < 0) { timer = 0; }
    else timer = timer - Time.deltaTime;
  }
}
