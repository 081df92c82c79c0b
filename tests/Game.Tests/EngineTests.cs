/*
 * Checks two engine behaviours against one shared static player: objects marked to survive scene
 * loads, and a raycast mask that accepts clicks only where the sprite is opaque. The constructor
 * resets the player, registers the scenes and loads the start scene, so every test starts after
 * exactly one load. The assembly attribute turns off parallel runs because all tests share that
 * state. maskOver builds a mask with its image and sprite and runs one frame before handing it
 * back, and framed supplies the texture that the click tests probe.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>DontDestroyOnLoad and RaycastMask: a kept object outlives a scene load, a click counts only over opaque pixels.</summary>
public class EngineTests
{
    public EngineTests()
    {
        Player.Reset();
        Scenes.Register();
        Player.LoadScene("StartScene");
    }

    [Fact]
    public void KeptObjectSurvivesSceneLoadWhileOthersGo()
    {
        GameObject kKept = GameObject.Find("GameManager");
        GameObject kOther = new GameObject("Other");
        // This count is taken after the start scene's first load, so it covers only the kept
        // components already alive. A second load keeps them and adds the scene's fresh copies,
        // which doubles the count.
        int nKept = Object.FindObjectsOfType<DontDestroyOnLoad>().Length;

        Program.Run("load StartScene");

        Assert.True(kOther == null);
        Assert.False(kKept == null);
        // The scene's own copies come again beside the kept ones.
        Assert.Equal(2 * nKept, Object.FindObjectsOfType<DontDestroyOnLoad>().Length);
    }

    static RaycastMask maskOver(Texture2D kTexture, Image.Type eType, Vector4 kBorder)
    {
        GameObject kObject = new GameObject("Mask");
        RectTransform kRect = (RectTransform)kObject.transform;
        kRect.anchoredPosition = new Vector2(50, 50);
        RaycastMask kMask = kObject.AddComponent<RaycastMask>();
        Image kImage = kObject.GetComponent<Image>();
        kImage.type = eType;
        kImage.sprite = Sprite.Create(kTexture, new Rect(0, 0, kTexture.width, kTexture.height), new Vector2(0.5f, 0.5f), 100f, 0, SpriteMeshType.Tight, kBorder);
        Player.Frame();
        return kMask;
    }

    /// <summary>A 10x10 texture, opaque in the two columns at each side.</summary>
    static Texture2D framed()
    {
        Texture2D kTexture = new Texture2D(10, 10);
        for (int y = 0; y < 10; y++)
            foreach (int x in new[] { 0, 1, 8, 9 })
                kTexture.SetPixel(x, y, Color.white);
        return kTexture;
    }

    [Fact]
    public void ClickCountsOnlyOverOpaquePixels()
    {
        RaycastMask kMask = maskOver(framed(), Image.Type.Simple, new Vector4());

        Assert.True(kMask.IsRaycastLocationValid(new Vector2(15, 50), null));
        Assert.False(kMask.IsRaycastLocationValid(new Vector2(50, 50), null));
        Assert.True(kMask.IsRaycastLocationValid(new Vector2(90, 50), null));
    }

    [Fact]
    public void SlicedSpriteKeepsItsBordersUnscaled()
    {
        // With two-texel borders left at their own size, only points at the very edges (1 and 99)
        // land on the opaque border columns. Points 15 and 90 fall into the stretched centre,
        // which samples the transparent middle columns.
        RaycastMask kMask = maskOver(framed(), Image.Type.Sliced, new Vector4(2, 2, 2, 2));

        Assert.True(kMask.IsRaycastLocationValid(new Vector2(1, 50), null));
        Assert.False(kMask.IsRaycastLocationValid(new Vector2(15, 50), null));
        Assert.False(kMask.IsRaycastLocationValid(new Vector2(90, 50), null));
        Assert.True(kMask.IsRaycastLocationValid(new Vector2(99, 50), null));
    }

    [Fact]
    public void UnreadableTextureBlocksAndRemovesTheMask()
    {
        GameObject kObject = new GameObject("Mask");
        RaycastMask kMask = kObject.AddComponent<RaycastMask>();
        kObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Textures/Missing/art");
        Player.Frame();

        // The first query is refused, and the mask has removed itself only once the next frame has
        // run.
        Assert.False(kMask.IsRaycastLocationValid(new Vector2(0, 0), null));
        Player.Frame();
        Assert.Null(kObject.GetComponents<RaycastMask>().FirstOrDefault());
        Assert.Contains(Player.Errors, e => e.Contains("Mask texture not readable"));
    }
}
