using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The base of a scene's main script: it registers with the GameManager, and gets the mouse
/// events of its 3D objects (m_akUseObject, by index) and the Escape key (onBack).
/// </summary>
public class Scene : MonoBehaviour
{
    protected GameManager m_kGameManager;
    protected List<UseObject> m_akUseObject = new List<UseObject>();

    protected virtual void Awake()
    {
        m_kGameManager = Tools.findGameObject<GameManager>("GameManager");
        m_kGameManager.Scene = this;
    }

    protected virtual void Update()
    {
    }

    public virtual void changeLanguage()
    {
    }

    public virtual void hovered3dObject(int nIndex)
    {
    }

    public virtual void unHovered3dObject(int nIndex)
    {
    }

    public virtual void on3dObject(int nIndex)
    {
    }

    public virtual void onBack()
    {
    }

    /// <summary>Whether the scene's 3D objects answer the mouse (off while a panel is open).</summary>
    public void setCollider(bool bEnabled)
    {
        foreach (UseObject kObject in m_akUseObject)
            kObject.enabled = bEnabled;
    }

    public int indexOf(UseObject kObject)
    {
        return m_akUseObject.IndexOf(kObject);
    }
}
