using UnityEngine;

public class VALVONIXUtil
{
    /// <summary>
    /// The main camera's visible world width and height.
    /// </summary>
    public static Vector2 getWorldScreen()
    {
        Camera camera = Camera.main;
        return new Vector2(2 * camera.orthographicSize * camera.aspect, 2 * camera.orthographicSize);
    }

    /// <summary>
    /// The named image from Resources as a width by height texture, in PNG bytes.
    /// </summary>
    public static byte[] loadImage(string name, int width, int height)
    {
        Texture2D image = Resources.Load<Texture2D>(name);
        Texture2D texture = new Texture2D(width, height);
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                texture.SetPixel(x, y, image.GetPixelBilinear((float)x / width, (float)y / height));
            }
        }
        texture.Apply();
        return texture.EncodeToPNG();
    }
}
