using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The base of the scroll lists: rows made from a prefab under a parent, striped dark and light;
/// a row's click hands its key to the list's callback, and the chosen row is highlighted.
/// </summary>
public class CreateScrollList
{
    protected GameObject m_kListObject;
    protected Transform m_kParent;
    protected List<GameObject> m_akListObjects = new List<GameObject>();

    protected Sprite m_kDarkRow = Resources.Load(Defines.DeveloperOffice.DarkScrollListBackground, typeof(Sprite)) as Sprite;
    protected Sprite m_kLightRow = Resources.Load(Defines.DeveloperOffice.LightScrollListBackground, typeof(Sprite)) as Sprite;
    protected Sprite m_kHighlightedRow = Resources.Load(Defines.DeveloperOffice.HighlightedScrollListBackground, typeof(Sprite)) as Sprite;

    public CreateScrollList(string sPrefabPath, Transform kParent)
    {
        m_kListObject = Resources.Load(sPrefabPath, typeof(GameObject)) as GameObject;
        m_kParent = kParent;
    }

    /// <summary>All rows go.</summary>
    public void clear()
    {
        foreach (GameObject kRow in m_akListObjects)
            UnityEngine.Object.Destroy(kRow);
        m_akListObjects.Clear();
    }

    /// <summary>Only the row named sKey shows highlighted.</summary>
    protected void highlight(string sKey)
    {
        highlightRow(m_akListObjects.FindIndex(o => o.name == sKey));
    }

    /// <summary>Only row nId shows highlighted.</summary>
    public virtual void highlightRow(int nId)
    {
        for (int i = 0; i < m_akListObjects.Count; i++)
            m_akListObjects[i].GetComponent<ListButton>().m_kImage.overrideSprite = i == nId ? m_kHighlightedRow : null;
    }

    /// <summary>A row for each item; a click on it hands the item to kLambdaFunction.</summary>
    public virtual void add(Action<string> kLambdaFunction, params string[] asItems)
    {
        foreach (string sItem in asItems)
        {
            ListButton kRow = addRow<ListButton>(sItem);
            kRow.m_kButton.onClick.AddListener(() => kLambdaFunction(sItem));
        }
    }

    public virtual void add(Action<string> kLambdaFunction, List<string> asItems)
    {
        add(kLambdaFunction, asItems.ToArray());
    }

    /// <summary>A new row under the parent, named and labelled sName, on its stripe.</summary>
    protected T addRow<T>(string sName) where T : ListButton
    {
        GameObject kRowObject = UnityEngine.Object.Instantiate(m_kListObject);
        kRowObject.name = sName;
        kRowObject.transform.SetParent(m_kParent);
        T kRow = kRowObject.GetComponent<T>();
        kRow.m_kNameLabel.text = sName;
        kRow.m_kImage.sprite = m_akListObjects.Count % 2 == 0 ? m_kDarkRow : m_kLightRow;
        kRow.kImgPlus.gameObject.SetActive(false);
        m_akListObjects.Add(kRowObject);
        return kRow;
    }
}
