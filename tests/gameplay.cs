/*
 * Drives the game through game.Begin and game.Step as the console host does, then checks
 * positions, counts and printed lines. Each test starts from a fresh scene because xUnit
 * constructs the class once per test and the constructor calls Begin. Because game and the engine
 * keep static state, the assembly attribute turns off parallel test runs. Run holds the same keys
 * for a number of frames. Until steps with no keys until a condition holds. Graze places bullets
 * beside the ship for one frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Tests of the game's play, through the scene that example/ builds and its frames, keys given as a player gives them.
public class gameplay
{
  public gameplay()
  {
    game.Begin(1920, 1080);
  }

  /// <summary>
  /// Reads the ship through stage1's player field, which Build sets on each load.
  /// </summary>
  static GameObject ship => game.first.player;
  static int lives => ship.GetComponent<respawn>().lives;

  static List<string> Run(string keys, int frames)
  {
    var printed = new List<string>();
    for (int i = 0; i < frames; i++) printed.AddRange(game.Step(keys));
    return printed;
  }

  // Runs frames until done, clearing the field of enemies and bullets before each when asked.
  static List<string> Until(Func<bool> done, bool clear = false)
  {
    var printed = new List<string>();
    while (!done())
    {
      // 6000 frames is 100 seconds at 1/60 s a frame. The cap makes a condition that is never met
      // fail instead of hang.
      Assert.True(game.frame < 6000, "never reached");
      // Destroyed objects leave at the end of the next Step. Clearing every frame lets a stage see
      // an empty field and go on to its next wave.
      if (clear) GameObject.FindGameObjectsWithTag("enemy").Concat(GameObject.FindGameObjectsWithTag("bullet")).ToList().ForEach(Object.Destroy);
      printed.AddRange(game.Step(""));
    }
    return printed;
  }

  static void Graze(int bullets)
  {
    for (int i = 0; i < bullets; i++)
    {
      // Each bullet sits 0.1 to the side of the ship. That is within the graze reach of 0.15 +
      // 0.02 = 0.17, but beyond the hitbox reach of 0.04, so it grazes without hitting.
      var bullet = new GameObject("bullet") { tag = "bullet" };
      bullet.transform.position = ship.transform.position + new Vector3(0.1f, 0);
      bullet.AddComponent<Collider2D>().radius = 0.02f;
    }
    game.Step("");
  }

  [Fact]
  public void ArrowsMoveTheShipHeldInsideEachStagesBounds()
  {
    List<string> printed = Run("left down", 120);
    // printed[0] is the camera line from frame 1, and printed[1] is the status at frame 60.
    Assert.Equal("frame=60 stage=1 wave=0 enemies=3 bullets=3 shots=0 lives=3 graze=0 player=-1.14,-1.78", printed[1]);
    Run("", 1);
    Assert.Equal(-1.113f, ship.transform.position.x, 4);
    Assert.Equal(-1.755f, ship.transform.position.y, 4);
    // Stage 2 bounds let the ship climb to y=4.9.
    ship.GetComponent<move>().stage = 2;
    Run("right up", 130);
    Run("", 1);
    Assert.Equal(1.113f, ship.transform.position.x, 4);
    Assert.Equal(4.9f, ship.transform.position.y, 4);
  }

  [Fact]
  public void LeftShiftSlowsTheShip()
  {
    Run("right", 20);
    // 20 frames last 1/3 s, so the ship moves 1.7 units per second, and 1 unit per second with
    // shift held.
    Assert.Equal(1.7f / 3, ship.transform.position.x, 3);
    Run("right shift", 20);
    Assert.Equal(1.7f / 3 + 1f / 3, ship.transform.position.x, 3);
  }

  [Fact]
  public void ZFiresShotsUpwardWhileHeld()
  {
    Run("z", 30);
    Run("", 30);
    GameObject[] shots = GameObject.FindGameObjectsWithTag("shot");
    Assert.Equal(6, shots.Length);
    Assert.All(shots, shot => Assert.True(shot.transform.position.y > -0.5f));
  }

  [Fact]
  public void XBombsAwayBulletsAndShotsForALife()
  {
    Run("z", 10);
    Assert.Equal(3, game.Count("bullet"));
    Run("x", 1);
    Assert.Equal(0, game.Count("bullet") + game.Count("shot"));
    // X has to be released between presses, because GetKeyDown needs the key up in the frame
    // before. Three bombs take lives from 3 to 0.
    Run("", 1); Run("x", 1); Run("", 1); Run("x", 1);
    Assert.Equal(0, lives);
    Run("", 90);
    Run("x", 1);
    Assert.Equal(0, lives);
    // With no lives left, X bombs nothing, so the 3 bullets remain.
    Assert.Equal(3, game.Count("bullet"));
  }

  [Fact]
  public void OneLifeIconIsDrawnPerLife()
  {
    Run("", 1);
    Assert.Equal(3, game.Count("life"));
    Run("x", 1);
    Run("", 1);
    Assert.Equal(2, game.Count("life"));
  }

  [Fact]
  public void AHitCostsALifeAndTheLastEndsTheGame()
  {
    Run("left", 20);
    Until(() => lives == 2);
    Assert.Equal(new Vector3(0, -1.5f), ship.transform.position);
    Assert.Equal(0, game.Count("bullet"));
    // Lives reaching -1 ends the game, leaving lose shown and no player.
    List<string> printed = Until(() => lives == -1);
    Assert.Contains(printed, line => line.EndsWith(" game over"));
    Assert.NotNull(GameObject.Find("lose"));
    Assert.Null(GameObject.Find("player"));
  }

  [Fact]
  public void TwoHundredGrazesBelowThreeLivesGiveALifeBack()
  {
    // Two bombs bring lives down to 1, below three.
    Run("x", 1); Run("", 1); Run("x", 1);
    grazing zone = ship.GetComponentInChildren<grazing>();
    Graze(201);
    Assert.True(zone.gainedlife);
    Assert.Equal(201, zone.lifegain);
    Graze(1);
    Assert.Equal(2, lives);
    Assert.Equal(1, zone.lifegain);
    Graze(200);
    Graze(5);
    Assert.Equal(3, lives);
    Assert.Equal(0, zone.lifegain);
    // 201 + 1 + 200 + 5 = 407 grazes in all.
    Assert.Equal(407, zone.totalgrazeCount);
  }

  [Fact]
  public void EveryEnemyFiresItsPattern()
  {
    Run("", 2);
    var fired = new List<int>();
    // Distinct drops stage two's reused minion1 to minion3. The two minibosses are separate
    // prefabs, which makes the eight entries.
    foreach (GameObject prefab in game.first.enemies.Concat(game.second.enemies).Distinct())
    {
      int before = game.Count("bullet");
      GameObject enemy = Object.Instantiate(prefab);
      // One frame runs the copy's Start and then its Update, so the count rises by what it fired
      // at once.
      Run("", 1);
      fired.Add(game.Count("bullet") - before);
      Object.Destroy(enemy);
      Run("", 1);
    }
    // minion1, minion2, minion3, miniboss, boss1, minion4, miniboss with bulletPattern, boss2
    Assert.Equal(new[] { 1, 16, 32, 17, 80, 1, 29, 38 }, fired);
    // boss1 fires its next volley of all five arms once fireRate (1.5 s) has passed.
    Object.Instantiate(game.first.enemies[4]);
    var volleys = new List<int>();
    for (int i = 0; i < 120; i++)
    {
      int before = game.Count("bullet");
      Run("", 1);
      // Only a rise of more than 40 bullets in one frame counts as a volley, which sets boss1
      // apart from other fire.
      if (game.Count("bullet") - before > 40) volleys.Add(i);
    }
    Assert.Equal(new[] { 0, 93 }, volleys);
  }

  [Fact]
  public void ShotsWearDownAnEnemyUntilItIsDestroyed()
  {
    Run("z", 120);
    Assert.Equal(3, game.Count("enemy"));
    Run("z", 120);
    Assert.Equal(new[] { 0.2, -0.2 }, GameObject.FindGameObjectsWithTag("enemy").Select(e => Math.Round(e.transform.position.x, 3)));
  }

  [Fact]
  public void HomingBulletsFlyAtTheHitbox()
  {
    Run("", 2);
    Vector3 hitbox = GameObject.Find("hitbox").transform.position;
    GameObject[] bullets = GameObject.FindGameObjectsWithTag("bullet");
    Func<GameObject, float> distance = bullet =>
    {
      Vector3 to = hitbox - bullet.transform.position;
      return MathF.Sqrt(to.x * to.x + to.y * to.y);
    };
    float[] before = bullets.Select(distance).ToArray();
    Run("", 60);
    // Over 60 frames, or one second, each bullet gets 0.6 closer, the speed Build gives
    // homingBullet.
    Assert.All(bullets.Select((bullet, i) => before[i] - distance(bullet)), closer => Assert.Equal(0.6f, closer, 2));
  }

  [Fact]
  public void ShotsThatLeaveTheScreenAreRemoved()
  {
    Run("z", 10);
    Assert.Equal(2, game.Count("shot"));
    // The camera sees up to y=2. Shots fired from y=-1.5 pass that within 110 frames, and their
    // scripts remove them on OnBecameInvisible.
    Run("", 110);
    Assert.Equal(0, game.Count("shot"));
  }

  [Fact]
  public void StageOneWavesFollowAnEmptyFieldThenHandOnToStageTwo()
  {
    Run("", 200);
    Assert.Equal(0, game.first.sCount);
    Until(() => game.first.sCount == 1, true);
    Assert.InRange(game.frame, 320, 325);
    Until(() => game.first.sCount == 5, true);
    Assert.Equal(3.23f, GameObject.Find("Main Camera").transform.position.y, 4);
    Assert.Equal(2, ship.GetComponent<move>().stage);
    Assert.NotNull(GameObject.Find("boss1"));
    // Stage two is only activated this frame and its scripts have not run yet. After one more
    // frame, stage1 is gone and seven minion4 copies are in play.
    Assert.Null(GameObject.Find("minion4"));
    Run("", 1);
    Assert.Null(GameObject.Find("stage1"));
    Assert.Equal(7, GameObject.FindGameObjectsWithTag("enemy").Count(e => e.name == "minion4"));
  }

  [Fact]
  public void StageTwoWavesEndInTheWinScreen()
  {
    bool boss2 = false;
    // boss2 stays true once boss2 has appeared, so win counts only after the boss was seen.
    List<string> printed = Until(() => (boss2 |= GameObject.Find("boss2") != null) && GameObject.Find("win") != null, true);
    Assert.Equal(6, game.second.sCount);
    Assert.Contains(printed, line => line.EndsWith(" win"));
  }

  [Fact]
  public void RRestartsTheScene()
  {
    Run("left x", 10);
    // R pressed on frame 11 rebuilds the scene at the end of that frame, restoring 3 lives and the
    // spawn point.
    Assert.Contains("frame=11 restart", Run("r", 1));
    Assert.Equal(3, lives);
    Assert.Equal(new Vector3(0, -1.5f), ship.transform.position);
  }

  [Fact]
  public void EscapeQuits()
  {
    Assert.Contains("frame=1 quit", Run("escape", 1));
  }

  [Theory]
  [InlineData(1920, 1080, "camera x=0.21875 y=0 width=0.5625 height=1")]
  [InlineData(1080, 1920, "camera x=0 y=0.21875 width=1 height=0.5625")]
  public void TheCameraKeepsASquareView(int width, int height, string line)
  {
    // A 1920x1080 screen gives width 1080/1920 = 0.5625 and x = (1 - 0.5625) / 2 = 0.21875, a
    // centred square.
    game.Begin(width, height);
    Assert.Equal(line, Run("", 1)[0]);
  }
}
