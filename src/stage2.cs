using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the second stage's waves the same way as stage1.cs, each spawned 2 seconds after no
/// "enemy"-tagged objects remain. It shows the win object once wave 6 is reached.
/// </summary>
public class stage2 : MonoBehaviour
{
  // Use this for initialization
  public GameObject[] enemies;
  public bool next;
  public int sCount;
  float time;
  float wait = 2f;
  public GameObject player;
  public GameObject win;
  public bool clear;
  void Start()
  {
    time = wait;
    // Spawns seven enemies[0] offset from x 0.1 to 1.9 in 0.3 steps at y 3.2, relative to each
    // prefab's position.
    for (int i = 1; i < 8; i++)
    {
      Vector3 pos;
      pos = new Vector3(transform.position.x, transform.position.y);
      pos.x = -0.200f + (0.300f * i);
      pos.y = 3.2f;
      GameObject wave1 = Instantiate(enemies[0]);
      wave1.transform.Translate(pos);
    }
  }

  void checkEmpty()
  {
    // Counts all "enemy"-tagged objects, so anything still alive from stage1 also holds back the
    // next wave.
    if (GameObject.FindGameObjectsWithTag("enemy").Length == 0)
    {
      next = true;
    }
  }

  void scene (int count=1)
  {
    if (count == 1)
    {
      for (int i = 1; i < 6; i++)
      {
        Vector3 pos;
        pos = new Vector3(transform.position.x, transform.position.y);
        // x runs 0.1, 0.6, 1.1, 1.6 and 2.1.
        pos.x = -0.400f + (0.500f * i);
        pos.y = 3.2f;
        GameObject wave1 = Instantiate(enemies[0]);
        wave1.transform.Translate(pos);
      }
      GameObject enemy = Instantiate(enemies[1]);
      Vector3 pos1 = new Vector3(-0.200f, 2.4f);
      enemy.transform.Translate(pos1);
      GameObject enemy1 = Instantiate(enemies[1]);
      pos1 = new Vector3(-1.400f, 2.4f);
      enemy1.transform.Translate(pos1);

    }
    if (count == 2)
    {
      GameObject enemy = Instantiate(enemies[2]);
      Vector3 pos1 = new Vector3(0.001f, 3.2f);
      enemy.transform.Translate(pos1);
    }
    if (count == 3)
    {
      GameObject enemy = Instantiate(enemies[3]);
      Vector3 pos1 = new Vector3(0.400f, 3.2f);
      enemy.transform.Translate(pos1);

      GameObject enemy2 = Instantiate(enemies[3]);
      pos1 = new Vector3(-0.800f, 2.000f);
      enemy2.transform.Translate(pos1);
    }
    if (count == 4)
    {
      // enemies[4] here and enemies[5] in wave 5 spawn at their prefab positions, one per wave.
      Instantiate(enemies[4]);
    }
    if (count == 5)
    {
      Instantiate(enemies[5]);
    }
    if (count == 6)
    {
      // Wave 6 spawns nothing; it only sets clear, after wave 5 is gone and the countdown ends.
      clear = true;
    }
  }
  // Update is called once per frame
  void Update()
  {
    checkEmpty();
    if (!clear)
    {
      if (next)
      {
        time -= Time.deltaTime;
        while (time <= 0)
        {
          sCount++;
          scene(sCount);
          next = false;
          time = wait;
        }
      }
    }
    else {
      // Reached in the frame after clear is set; destroying this object keeps win from being
      // spawned again on the next frame.
      Instantiate(win);
      Destroy(this.gameObject);
    }
  }
}
