using UnityEngine;

/// <summary>
/// A 3D object of a scene that answers the mouse: over, off or a click call the scene's
/// hovered3dObject, unHovered3dObject or on3dObject with the object's index in the scene's list.
/// </summary>
public class UseObject : MonoBehaviour
{
    private Scene scene()
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        return enabled && kGameManager != null && kGameManager.Scene != null && kGameManager.Scene.indexOf(this) >= 0 ? kGameManager.Scene : null;
    }

    public void OnMouseEnter()
    {
        Scene kScene = scene();
        if (kScene == null)
            return;
        Tools.findGameObject<GameManager>("GameManager").InputHandler.InputMouse.Hovered = this;
        kScene.hovered3dObject(kScene.indexOf(this));
    }

    public void OnMouseExit()
    {
        Scene kScene = scene();
        if (kScene == null)
            return;
        Tools.findGameObject<GameManager>("GameManager").InputHandler.InputMouse.Hovered = null;
        kScene.unHovered3dObject(kScene.indexOf(this));
    }

    public void OnMouseDown()
    {
        Scene kScene = scene();
        if (kScene != null)
            kScene.on3dObject(kScene.indexOf(this));
    }
}
