using UnityEngine;

/// <summary>
/// Keeps the game's aspect ratio; holds the screen size in pixels that Defines.initialize reads.
/// </summary>
public class AspectRatioEnforcer : MonoBehaviour
{
    public static float screenWidth = 1920f;
    public static float screenHeight = 1080f;
}
