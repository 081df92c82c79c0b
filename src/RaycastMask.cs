/*
 * Lets UI raycasts hit this Image only where the sprite pixel under the pointer has alpha above 0,
 * so clicks pass through transparent areas. Start caches the Image, and each test reads the
 * current sprite, maps the point to a texture pixel and samples it.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(UnityEngine.UI.Image))]
public class RaycastMask : MonoBehaviour, ICanvasRaycastFilter
{
    private UnityEngine.UI.Image _image;
    private Sprite _sprite;

    void Start()
    {
        this._image = this.GetComponent<UnityEngine.UI.Image>();
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        this._sprite = this._image.sprite;
        var rect = (RectTransform)this.transform;

        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(((RectTransform)this.transform), sp, eventCamera, out localPos);

        // Adding pivot times size moves the origin to the rect's bottom-left corner, matching
        // texture coordinates.
        float x = localPos.x + (rect.pivot.x * rect.rect.width);
        float y = localPos.y + (rect.pivot.y * rect.rect.height);

        var pt = new Vector2(x, y);
        var spriteRect = this._sprite.textureRect;
        var r = rect.rect;

        var posX = 0;
        var posY = 0;

        switch (this._image.type)
        {
            case UnityEngine.UI.Image.Type.Sliced:
                {
                    var border = this._sprite.border;

                    // Per axis, the near border maps one to one from the sprite's edge, the far
                    // border from its other edge, and the middle scales. For example, with rect
                    // width 300, borders 20, sprite width 60 at x 0 and pt.x 150, this gives 20 +
                    // 130 / 260 * 20 = 30.
                    if (pt.x < border.x)
                    {
                        posX = Mathf.FloorToInt(spriteRect.x + pt.x);
                    }
                    else if (pt.x > r.width - border.z)
                    {
                        posX = Mathf.FloorToInt(spriteRect.x + spriteRect.width - (r.width - pt.x));
                    }
                    else
                    {
                        posX = Mathf.FloorToInt(spriteRect.x + border.x + ((pt.x - border.x) / (r.width - border.x - border.z) * (spriteRect.width - border.x - border.z)));
                    }

                    if (pt.y < border.y)
                    {
                        posY = Mathf.FloorToInt(spriteRect.y + pt.y);
                    }
                    else if (pt.y > r.height - border.w)
                    {
                        posY = Mathf.FloorToInt(spriteRect.y + spriteRect.height - (r.height - pt.y));
                    }
                    else
                    {
                        posY = Mathf.FloorToInt(spriteRect.y + border.y + ((pt.y - border.y) / (r.height - border.y - border.w) * (spriteRect.height - border.y - border.w)));
                    }
                }
                break;

            case UnityEngine.UI.Image.Type.Filled:
            case UnityEngine.UI.Image.Type.Simple:
            default:
                // Scales the whole rect onto the sprite: rect width 200, sprite width 100 at x 0
                // and pt.x 50 give 25.
                posX = Mathf.FloorToInt(spriteRect.x + spriteRect.width * pt.x / r.width);
                posY = Mathf.FloorToInt(spriteRect.y + spriteRect.height * pt.y / r.height);
                break;
        }

        try
        {
            var color = this._sprite.texture.GetPixel(posX, posY);
            return color.a > 0;
        }
        catch (UnityException e)
        {
            // GetPixel throws for unreadable textures; the component then removes itself so the
            // check is not retried, and this test reports a miss.
            Debug.LogError("Mask texture not readable, set your sprite to Texture Type 'Advanced' and check 'Read/Write Enabled' " + e.Message);
            Object.Destroy(this);
            return false;
        }
    }
}
