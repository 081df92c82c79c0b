/*
 * Extends ListButton with slots for a project row's logo, three staff bars, beta start and end
 * date.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ProjectListButton : ListButton
{
    public Image m_kProductLogo;
    public Image m_kProgrammerBar;
    public Image m_kGraphicArtistsBar;
    public Image m_kSoundDesignerBar;    
    public Image m_kBetaStart;
    public Text m_kEndDate;
}
