using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts "bullet" touches as grazes. While enabled, it fills a counter that raises gainedlife once
/// per cycle for respawn.cs to read and clear.
/// </summary>
public class grazing : MonoBehaviour
{
  // Use this for initialization
  public int totalgrazeCount;
  public int lifegain;
  public bool gainedlife;
  public bool enable = true;
  void Start()
  {

  }
  void OnTriggerEnter2D(Collider2D collision)
  {
    if (collision.gameObject.tag == "bullet")
    {
      totalgrazeCount = totalgrazeCount + 1;
      if (enable)
      {
        if (lifegain < 200) { lifegain = lifegain + 1; }
        else if (lifegain == 200)
        {
          // Reached on the 201st graze from zero, since lifegain first climbs from 0 to 200. The
          // graze after this restarts the count at 1.
          gainedlife = true;
          lifegain = lifegain + 1;
        }
        else if (lifegain > 200)
        {
          lifegain = 1;
          gainedlife = false;
        }
      }    }
  }
  // Update is called once per frame
  void Update()
  {
    if(!enable)
    {
      lifegain = 0;
    }
  }
}
