using UnityEngine;
using UnityEngine.UI;

public static class ImageExtensions
{
    // Sets the alpha of the image's colour, from 0 (invisible) to 1 (opaque)
    public static void SetTransparency(this Image image, float transparency)
    {
        Color colour = image.color;
        colour.a = transparency;
        image.color = colour;
    }
}
