using UnityEngine.UI;
using UnityEngine;

public class lifeline : MonoBehaviour
{
  public bool died;
  // Use this for initialization
  void Start()
  {

  }
  void OnTriggerEnter2D(Collider2D collision)
  {
    if (collision.gameObject.tag == "bullet")
    {
      // Only sets a flag; respawn reads and clears it.
      died = true;
    }
  }
  // Update is called once per frame
  void Update()
  {

  }
}
