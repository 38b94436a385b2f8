using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Aims once at the object named "hitbox" when it starts, then moves toward that fixed point at
/// speed units per second without re-aiming.
/// </summary>
public class homingBullet : MonoBehaviour {
  public float speed;
  GameObject player;
  Vector3 direction;
  float dx;
  float dy;
  float angle;
  // Use this for initialization
  void Start () {
    player = GameObject.Find("hitbox");
    Vector3 pos = transform.position;
    Vector3 target = player.transform.position;
    direction = target - pos;
    dx = -pos.x + player.transform.position.x;
    dy = -pos.y + player.transform.position.y;
    angle = Mathf.Atan(dy / dx) * 180 / Mathf.PI;
  }
  // Update is called once per frame
  void Update () {
    transform.position += direction.normalized * speed * Time.deltaTime;
    // Atan gives -90 to 90 degrees, so this sign branch chooses whether 270 or 90 is added to turn
    // the sprite along the travel line.
    if (angle < 0)
    {
      transform.rotation = Quaternion.AngleAxis(angle + 270, Vector3.forward);
    }
    else
    {
      transform.rotation = Quaternion.AngleAxis(angle + 90, Vector3.forward);
    }
  }
}
