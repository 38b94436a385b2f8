using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Fires one types[0] shot from firePt each time its timer returns to zero. It is destroyed after
/// 20 hits tagged "shot".
/// </summary>
public class minion4 : MonoBehaviour
{
  public GameObject[] types;
  public Transform firePt;
  private float timer;
  public float fireRate;
  public float speed;
  int health = 200;
  // Use this for initialization
  void Start()
  {

  }
  void Single()
  {
    GameObject shot = Instantiate(types[0], firePt.position, Quaternion.identity);
    // Velocity (0, -speed) sends the shot toward negative y at speed units per second.
    shot.GetComponent<Rigidbody2D>().velocity = new Vector2(0 * speed, -1 * speed);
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
      Single();
      timer = timer + fireRate;
    }
    else if (timer < 0) { timer = 0; }
    else timer = timer - Time.deltaTime;
  }
}
