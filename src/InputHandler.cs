using System.Collections;
using UnityEngine;

/// <summary>
/// The keys: Escape opens and closes the menu, or goes back in the scene; while the game runs,
/// Space pauses and resumes the clock and 1 to 3 set its speed.
/// </summary>
public class InputHandler
{
    private GameManager m_kGameManager;
    private InputMouse m_kInputMouse;

    public InputHandler(GameManager kGameManager)
    {
        m_kGameManager = kGameManager;
        m_kInputMouse = new InputMouse();
    }

    public InputMouse InputMouse
    {
        get { return m_kInputMouse; }
    }

    /// <summary>The keys while the game runs.</summary>
    public void update(float fDeltaTime)
    {
        updateKeyboard();

        Hud kHud = m_kGameManager.Hud;
        if (Timeline.Instance == null || (kHud != null && kHud.bBlockSpeed))
            return;

        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (Timeline.Instance.Speed != (int)GameSpeed.Pause)
            {
                m_kGameManager.HUDLastState = Timeline.Instance.Speed;
                Timeline.Instance.Speed = (int)GameSpeed.Pause;
            }
            else
                Timeline.Instance.Speed = m_kGameManager.HUDLastState;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha1))
            Timeline.Instance.Speed = (int)GameSpeed.Normal;
        else if (Input.GetKeyDown(KeyCode.Alpha2))
            Timeline.Instance.Speed = (int)GameSpeed.Fast;
        else if (Input.GetKeyDown(KeyCode.Alpha3))
            Timeline.Instance.Speed = (int)GameSpeed.Fastest;
    }

    /// <summary>The keys in every state: Escape.</summary>
    public void updateKeyboard()
    {
        if (!Input.GetKeyDown(KeyCode.Escape))
            return;

        if (m_kGameManager.m_kMenuPanel.activeSelf)
        {
            // Escape resumes as the menu's Resume button does; a lost game's menu has none.
            if (Tools.findGameObjectChild(m_kGameManager.m_kMenuPanel, "BtnResume").activeSelf)
                m_kGameManager.hideMenu();
        }
        else if (m_kGameManager.Scene == null || m_kGameManager.Map.visible())
            m_kGameManager.showMenu(true);
        else
            m_kGameManager.Scene.onBack();
    }

    /// <summary>The easter eggs switched on by cheats go off again, a frame later.</summary>
    public IEnumerator setCheatsToDefaultE()
    {
        yield return null;
        GameData.Instance.BitchPlease = false;
        GameData.Instance.Micha = false;
    }
}
