using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks the player's lives each frame and redraws the life icons. It spends a life on an X bomb
/// or on the lifeline's death flag, grants one from a grazing cycle, and ends the game below zero.
/// </summary>
public class respawn : MonoBehaviour
{
  // Use this for initialization
  public Transform spawnPt;
  public GameObject self;
  public Transform Camera;
  public GameObject life;
  public GameObject lose;
  public int lives=3;
  bool end;
  void Start()
  {
    
  }

    /// <summary>
    /// Removes every object tagged "bullet" or "shot".
    /// </summary>
    void clearScreen()
    {
        GameObject[] bullets = GameObject.FindGameObjectsWithTag("bullet");
        GameObject[] shots = GameObject.FindGameObjectsWithTag("shot");
        foreach (GameObject i in bullets)
        {
            Destroy(i);
        }
        foreach (GameObject j in shots)
        {
            Destroy(j);
        }
    }
    void disable()
    {
        this.gameObject.SetActive(false);
    }
  // Update is called once per frame
  void Update()
  {
    GameObject[] lifeicons = GameObject.FindGameObjectsWithTag("life");
    foreach (GameObject i in lifeicons)
    {
      Destroy(i);
    }
    // Icons are rebuilt every frame: with 3 lives, three copies are moved by 0.1, 0.2 and 0.3 plus
    // the camera's y.
    for (int i=1;i<=lives;i++)
    {
      GameObject newlife=Instantiate(life);
      newlife.transform.Translate(new Vector3(0,Camera.position.y + 0.1f*i));
    }
    if (Input.GetKeyDown(KeyCode.X) & lives > 0)
    {
      clearScreen();
      lives = lives - 1;
    }
      if (self.GetComponentInChildren<lifeline>().died)
      {
        clearScreen();
        transform.position = spawnPt.position;
        lives = lives - 1;
        this.self.GetComponentInChildren<lifeline>().died = false;
      }
        // Grazing only counts toward a life below 3 lives, and at 3 it is disabled, which zeroes
        // the grazing counter, so this path never raises lives past 3.
        if (lives < 3)
        {
          self.GetComponentInChildren<grazing>().enable = true;
          if (self.GetComponentInChildren<grazing>().gainedlife)
          {
            lives = lives + 1;
            self.GetComponentInChildren<grazing>().gainedlife = false;
          }
        }
            if (lives == 3)
        {
          self.GetComponentInChildren< grazing > ().enable = false;
        }
      // A death at 0 lives still subtracts one, so the game ends only after the life at 0 is lost.
      if (lives <= -1)
      {
        end = true;
                Instantiate(lose);
                disable();
      }
  }
}
