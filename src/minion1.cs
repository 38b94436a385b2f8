using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Spawns one types[0] object at firePt, with no rotation, each time its timer returns to zero. It
/// is destroyed after 20 hits tagged "shot".
/// </summary>
public class minion1 : MonoBehaviour
{
  public GameObject[] types;
  public Transform firePt;
  private float timer;
  public float fireRate;
  int health = 200;
  // Use this for initialization
  void Start()
  {

  }
  void Single()
  {
    Instantiate(types[0], firePt.position, Quaternion.identity);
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
      // The firing interval is fireRate plus the frame or two spent stepping below zero and back
      // to 0.
      timer = timer + fireRate;
    }
    else if (timer < 0) { timer = 0; }
    else timer = timer - Time.deltaTime;
    if (health <= 0) { Destroy(this.gameObject); }

  }
}
