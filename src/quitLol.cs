using UnityEngine.UI;
using UnityEngine;

public class quitLol: MonoBehaviour
{
  // Use this for initialization
  void Start()
  {
  }

  // Update is called once per frame
  void Update()
  {
    // Polled every frame; Escape quits the built application.
    if (Input.GetKey("escape"))
    {
      Application.Quit();
    }
  }
}
