using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Moves the player from the input axes each frame and moves slower while Left Shift is held. It
/// fires upward shots while Z is held and keeps the player inside a box chosen by stage, which
/// stage1.cs sets to 2.
/// </summary>
public class move : MonoBehaviour
{
  public GameObject player;
  public Transform firePt;
  public GameObject shot;
  float speed;
  float timer;
  float fireRate = 0.05f;
  public int stage = 1;
  // Use this for initialization
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {
    if (Input.GetKey(KeyCode.LeftShift))
    {
      speed = 1.0f;
    }
    else
    {
      speed = 1.7f;
    }
    if (Input.GetKey(KeyCode.Z))
    {
      // The fire timer only runs while Z is held, so releasing Z freezes it mid-countdown.
      if (timer == 0)
      {
        GameObject shot = Instantiate(this.shot, firePt.position, Quaternion.identity);
        shot.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 2);
        timer = timer + fireRate;
      }
      else if (timer < 0) { timer = 0; }
      else timer = timer - Time.deltaTime;
    }
    Vector3 move = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0f);
    if (stage == 1)
    {
      // Clamping happens before the move is added, so a frame can leave the player up to one step
      // past the box, and the next frame pulls it back.
      transform.position = new Vector3(Mathf.Clamp(transform.position.x, -1.113f, 1.113f), Mathf.Clamp(transform.position.y, -1.755f, 1.755f), transform.position.z);
    }
    else if (stage == 2)
    {
      transform.position = new Vector3(Mathf.Clamp(transform.position.x, -1.113f, 1.113f), Mathf.Clamp(transform.position.y, 1.545f, 4.9f), transform.position.z);

    }
      transform.position += move * speed * Time.deltaTime;
  }
}
