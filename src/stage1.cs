using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the first stage as numbered waves. Once the scene has no "enemy"-tagged objects, a 2-second
/// countdown spawns the next wave. Wave 5 moves the camera, respawn point and player up, spawns the
/// boss and activates the stage2 object.
/// </summary>
public class stage1 : MonoBehaviour
{
  // Use this for initialization
  public GameObject[] enemies;
  public bool next;
  public int sCount;
  float time;
  float wait = 2f;
  public GameObject camera;
  public GameObject player;
  public GameObject respawn;
  public GameObject stage2;
  public bool clear;
  void Start()
  {
    time = wait;
    // Spawns three enemies[0] offset by x 0.2, 0 and -0.2; Translate moves each one relative to
    // its prefab position.
    for (int i = 1; i < 4; i++)
    {
      Vector3 pos;
      pos = new Vector3(transform.position.x, transform.position.y);
      pos.x = 0.400f - (0.200f * i);
      pos.y = 0.01f;
      GameObject wave1 = Instantiate(enemies[0]);
      wave1.transform.Translate(pos);
    }
  }

  void scene(int count = 1)
  {
        if (count == 1)
        {
            for (int i = 1; i < 4; i++)
            {
                Vector3 pos;
                // For i = 1 to 3, x runs -0.6, -0.8 and -1.0.
                pos = new Vector3(-0.400f - (0.200f * i), 0.01f);
                GameObject wave1 = Instantiate(enemies[0]);
                wave1.transform.Translate(pos);
            }
        }
        if (count == 2)
    {
      GameObject enemy = Instantiate(enemies[1]);
      Vector3 pos = new Vector3(0f,-0.01f);
      enemy.transform.Translate(pos);
    }
    if (count == 3)
    {
      GameObject enemy = Instantiate(enemies[1]);
      Vector3 pos = new Vector3(-0.400f, -0.020f);
      enemy.transform.Translate(pos);
      GameObject enemy2 = Instantiate(enemies[1]);
      pos = new Vector3(0.4f, 0.060f);
      enemy2.transform.Translate(pos);
      GameObject enemy3 = Instantiate(enemies[1]);
      pos = new Vector3(-1.2f, 0.06f);
      enemy3.transform.Translate(pos);
    }
    if (count == 4)
    {
      GameObject enemy = Instantiate(enemies[2]);
      Vector3 pos = new Vector3(0.001f, -1.3f);
      enemy.transform.Translate(pos);

      GameObject enemy2 = Instantiate(enemies[2]);
      pos = new Vector3(-1.6f, -1.3f);
      enemy2.transform.Translate(pos);

      // enemies[3] keeps its prefab position.
      Instantiate(enemies[3]);
    }
    if (count == 5)
    {
      GameObject[] bullets = GameObject.FindGameObjectsWithTag("bullet");
      foreach (GameObject i in bullets)
      {
        Destroy(i);
      }
      // The same 3.23 shift is applied to the camera and the respawn point, so the spawn stays in
      // the same place in view.
      camera.transform.Translate(new Vector3(0,3.23f));
      respawn.transform.Translate(new Vector3(0, 3.23f));
      player.transform.Translate(new Vector3(0, 0.01f));
      move p = player.GetComponent<move>();
      // Switches move.cs to the stage-two bounds, y 1.545 to 4.9.
      p.stage = 2;
      GameObject boss1 = Instantiate(enemies[4]);
      boss1.transform.Translate(new Vector3(0, 2));
      // clear makes the next Update destroy this object, so no further waves run here.
      clear = true;
      stage2.SetActive(true);
    }
  }

  void checkEmpty()
  {
    // Counts every "enemy"-tagged object in the scene, including ones spawned by other scripts.
    if (GameObject.FindGameObjectsWithTag("enemy").Length == 0)
    {
      next = true;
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
        // The body runs once per countdown, because time is reset to wait inside and next stays
        // false until checkEmpty finds no enemies again.
        while (time <= 0)
        {
          sCount++;
          scene(sCount);
          next = false;
          time = wait;
        }
      }
    }
    else { Destroy(this.gameObject); }
  }
}
