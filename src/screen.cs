using UnityEngine;

/// <summary>
/// Fits the camera's viewport to a square: wider windows get side bars, and taller ones get top and
/// bottom bars.
/// </summary>
public class screen : MonoBehaviour
{
  void Start()
  {

    float targetaspect = 1;
    float windowaspect = (float)Screen.width / Screen.height;
    float scaleheight = windowaspect / targetaspect;
    Camera camera = GetComponent<Camera>();
    if (scaleheight < 1.0f)
    {
      Rect rect = camera.rect;

      rect.width = 1.0f;
      rect.height = scaleheight;
      rect.x = 0;
      rect.y = (1.0f - scaleheight) / 2.0f;

      camera.rect = rect;
    }
    else // add pillarbox
    {
      // For example, 1920x1080 gives scaleheight 1.778, so the width is 0.5625, centred at x
      // 0.21875.
      float scalewidth = 1.0f / scaleheight;

      Rect rect = camera.rect;

      rect.width = scalewidth;
      rect.height = 1.0f;
      rect.x = (1.0f - scalewidth) / 2.0f;
      rect.y = 0;

      camera.rect = rect;
    }
  }

  void Update()
  {

  }

}
