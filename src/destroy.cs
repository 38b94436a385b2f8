using UnityEngine.UI;
using UnityEngine;

public class destroy : MonoBehaviour
{
  // Use this for initialization
  void Start()
  {

  }
  /// <summary>
  /// Objects remove themselves once no camera renders them, which keeps off-screen projectiles from
  /// piling up.
  /// </summary>
  private void OnBecameInvisible()
  {
    Destroy(this.gameObject);
  }

  // Update is called once per frame
  void Update()
  {

  }
}
