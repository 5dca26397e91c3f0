using UnityEngine;

public class AspectUtility : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Fits the camera viewport to 16:9, adding bars where the window's shape differs.
        float targetaspect = 16.0f / 9.0f;
        // determine the game window's current aspect ratio
        float windowaspect = (float)Screen.width / (float)Screen.height;
        // current viewport height should be scaled by this amount
        float scaleheight = windowaspect / targetaspect;

        // obtain camera component so we can modify its viewport
        Camera camera = GetComponent<Camera>();

        // if scaled height is less than current height, add letterbox
        if (scaleheight < 1.0f)
        {
            // For example a 4:3 window gives scaleheight 0.75, so the view is 75% of the height
            // with 12.5% bars above and below.
            Rect rect = camera.rect;

            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;

            camera.rect = rect;
        }
        else // add pillarbox
        {
            // For example a 21:9 window gives scaleheight 1.3125, so the width is about 76% with
            // 12% bars on each side.
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }
    }
}
