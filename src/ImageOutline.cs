using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Image drawn with a glow material; GradientSize and GlowWidth are its values at rest.
/// </summary>
public class ImageOutline : Image
{
    public Material GlowMat;
    public float GradientSize;
    public float GlowWidth;
}
