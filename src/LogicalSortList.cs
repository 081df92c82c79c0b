/*
 * Builds a scroll list of buttons from strings and folds entries that share the text before the
 * first '(' into one bold, expandable header. The constructor usually calls populateList in mode
 * 1, which groups the input into asItems and asSubItems. Later redraws use mode 0 and draw an
 * already grouped list. A header click goes to openSubMenu, which redraws the list with that
 * group's entries under the header; a second click on the same header collapses it. Leaf and sub
 * rows pass their full string to the caller's callback. The background methods put override
 * sprites on top of the alternating stripes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LogicalSortList : CreateScrollList
{
    Sprite kLightBackground = Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite)) as Sprite;
    Sprite kArchivedBackground = Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite)) as Sprite;
    Sprite kDarkBackground = Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite)) as Sprite;
    Sprite kHighlight = Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite)) as Sprite;
    /// <summary>
    /// Callback from the caller. Leaf rows and sub rows call it with their full item string; header
    /// rows send their clicks to openSubMenu instead.
    /// </summary>
    System.Action<string> kLambdaFunction;

    /// <summary>
    /// Top-level items in the order they first appear, one for each distinct prefix before '('.
    /// asSubItems, anItems and anSubItems line up with it by index.
    /// </summary>
    List<string> asItems = new List<string>();
    /// <summary>
    /// For a grouped prefix the list holds the representative item first and then its variants. A
    /// prefix with only one entry gets an empty list, and drawing uses that to tell leaves from
    /// headers.
    /// </summary>
    List<List<string>> asSubItems = new List<List<string>>();
    /// <summary>
    /// Source index of each top-level item. anSubItems holds sub item indexes found with IndexOf,
    /// so a repeated string resolves to its first position.
    /// </summary>
    List<int> anItems = new List<int>();
    List<List<int>> anSubItems = new List<List<int>>();

    /// <summary>
    /// Item whose group is expanded, or empty when every group is collapsed. openSubMenu compares
    /// against it to toggle.
    /// </summary>
    string sOpen = string.Empty;

	/// <summary>
	/// Uses the EmployeeListButton prefab and builds the rows at once. Sort number 1 groups the
	/// input and 0 draws it as given. Any other value draws nothing because asList stays empty.
	/// </summary>
	public LogicalSortList( List<string> _asItems, Transform _kParent, System.Action<string> _kLambdaFunction, int _nSortNumber ) : base("Prefabs/EmployeeListButton", _kParent )
	{
        kLambdaFunction = _kLambdaFunction;
        populateList(_asItems, _nSortNumber);
    }

    /// <summary>
    /// Draws one button for each string of the chosen list. _nSubSortPosition and _nSubSortLength
    /// mark the run of rows that are expanded sub items; the default of -1 marks none.
    /// </summary>
    protected void populateList(List<string> _asItems, int _nSortNumber, int _nSubSortPosition = -1, int _nSubSortLength = 0)
    {
        int nItem = 0;
        int nRow = 0;
        
        List<string> asList = new List<string>();

        switch (_nSortNumber)
        {
            case 0:
                
                // Mode 0 leaves the grouping fields untouched, so asSubItems must already be built
                // by an earlier mode 1 call for the nItem lookup below to work.
                asList = _asItems;

                break;

            case 1:

                List<string> asRemover = new List<string>();

                // Each string not seen before becomes a top-level item. asRemover records strings
                // already placed, so exact duplicates and variants claimed by an earlier item are
                // skipped.
                for (int i = 0; i < _asItems.Count; i++)
                {
                    if (asRemover.Contains(_asItems[i]) == false)
                    {
                        asItems.Add(_asItems[i]);
                        anItems.Add(i);
                        asSubItems.Add(new List<string>());
                        anSubItems.Add(new List<int>());
                        asRemover.Add(_asItems[i]);

                        // Variants are the other strings not yet placed that share the text before
                        // the first '(', or the whole string when it has none. Example: Sound(A),
                        // Sound(B), AI gives asItems Sound(A), AI and asSubItems [Sound(A),
                        // Sound(B)] and [].
                        if (_asItems.FindAll(o => o.Split('(')[0] == asItems[asItems.Count - 1].Split('(')[0] && asRemover.Contains(o) == false).Count > 0)
                        {
                            asSubItems[asSubItems.Count - 1].Add(asItems[asItems.Count - 1]);
                            anSubItems[anSubItems.Count - 1].Add(i);

                            foreach (string sVariant in _asItems.FindAll(o => o.Split('(')[0] == asItems[asItems.Count - 1].Split('(')[0] && asRemover.Contains(o) == false))
                            {
                                asSubItems[asSubItems.Count - 1].Add(sVariant);
                                anSubItems[anSubItems.Count - 1].Add(_asItems.IndexOf(sVariant));
                                asRemover.Add(sVariant);
                            }
                        }
                    }
                }

                // The fields are appended to and never reset, so each mode 1 call adds to the
                // groups already stored.
                asList = asItems;

                break;
        }

        foreach (string sItem in asList)
        {
            GameObject kButtonObject = Object.Instantiate(m_kListObject) as GameObject;
            kButtonObject.name = sItem;
            ListButton kButton = kButtonObject.GetComponent<ListButton>();
            RectTransform kRectTransform = kButtonObject.GetComponent<RectTransform>();
            kButton.transform.SetParent(m_kParent);            
            kRectTransform.localScale = new Vector3(1, 1, 1);
            kButton.m_kImage.sprite =null;

            // Holds for position <= nRow < position + length. With the default -1 no row matches.
            // With position 1 and length 2, rows 1 and 2 are sub rows.
            if (_nSubSortPosition == nRow || (nRow > _nSubSortPosition && nRow < _nSubSortPosition + _nSubSortLength))
            {
                kButton.kImgPlus.gameObject.SetActive(false);
                kButton.m_kNameLabel.text = sItem;
                kButton.m_kNameLabel.fontStyle = FontStyle.Normal;                
                passLambdaFunction(kButton, sItem, kLambdaFunction);
            }
            else
            {
                // nItem indexes asSubItems and has to advance only on rows that are top-level items.
                // When the list is expanded it moves just outside the opened run; otherwise it
                // follows the row counter.
                if (asSubItems[nItem].Count == 0)
                {
                    kButton.kImgPlus.gameObject.SetActive(false);
                    kButton.m_kNameLabel.text = sItem;
                    kButton.m_kNameLabel.fontStyle = FontStyle.Normal;
                    passLambdaFunction(kButton, sItem, kLambdaFunction);
                }
                else
                {
                    kButton.kImgPlus.gameObject.SetActive(true);
                    // A header shows only its prefix, so lookups by label in changeBackground and
                    // setActive see Sound rather than Sound(A). The object name keeps the full
                    // string.
                    kButton.m_kNameLabel.text = sItem.Split('(')[0];
                    kButton.m_kNameLabel.fontStyle = FontStyle.Bold;
                    // The header passes its full item string, which openSubMenu matches against
                    // asItems.
                    passLambdaFunction(kButton, sItem, (string arg) => openSubMenu(arg));
                }

                if (_nSubSortPosition != -1)
                {
                    nItem++;
                }
            }

            // Stripes alternate by row, starting dark on row 0. changeBackground later reads them
            // to pick its light or dark override.
            if (nRow % 2 == 0)
            {
                kButton.m_kImage.sprite = kDarkBackground;
            }
            else
            {
                kButton.m_kImage.sprite = kLightBackground;
            }

            m_akListObjects.Add(kButtonObject);

            nRow++;
        
            // Collapsed rows map one to one onto asItems, so the item index simply follows the row
            // count.
            if (_nSubSortPosition == -1)
            {
                nItem = nRow;
            }
        }
    }

    /// <summary>
    /// Puts an override sprite on each row whose visible label equals sFeature: kLightSprite on
    /// light-striped rows and kDarkSprite otherwise. The stripe stays in sprite, so clearing
    /// overrideSprite brings it back.
    /// </summary>
    public void changeBackground(string sFeature, Sprite kLightSprite, Sprite kDarkSprite, bool bSetItBack = false)
    {
        foreach (GameObject kObj in m_akListObjects)
        {
            ListButton kButton = kObj.GetComponent<ListButton>();

            if (kButton.m_kNameLabel.text == sFeature)
            {
                // A reset returns at the first matching row, so later rows with the same label
                // keep their overrides.
                if (bSetItBack == true)
                {
                    kButton.m_kImage.overrideSprite = null;
                    return;
                }

                if (kButton.m_kImage.sprite == kLightBackground)
                {
                    kButton.m_kImage.overrideSprite = kLightSprite;
                }
                else
                {
                    kButton.m_kImage.overrideSprite = kDarkSprite;
                }
            }
        }
    }

    /// <summary>
    /// Works like the single-name overload for each name in turn, except that a reset moves on to
    /// the next name instead of leaving the method.
    /// </summary>
    public void changeBackground(List<string> sFeatures, Sprite kLightSprite, Sprite kDarkSprite, bool bSetItBack = false)
    {
        foreach (string sFeature in sFeatures)
        {
            foreach (GameObject kObj in m_akListObjects)
            {
                ListButton kButton = kObj.GetComponent<ListButton>();

                if (kButton.m_kNameLabel.text == sFeature)
                {
                    if (bSetItBack == true)
                    {
                        kButton.m_kImage.overrideSprite = null;
                        // Stops at this feature's first match, as the single-name overload does,
                        // and goes on with the next feature.
                        break;
                    }

                    if (kButton.m_kImage.sprite == kLightBackground)
                    {
                        kButton.m_kImage.overrideSprite = kLightSprite;
                    }
                    else
                    {
                        kButton.m_kImage.overrideSprite = kDarkSprite;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears the override on every row first, which drops any changeBackground tint everywhere. It
    /// then highlights every row whose label matches.
    /// </summary>
    public void setActive(string sName)
    {
        foreach (GameObject kObj in m_akListObjects)
        {
            ListButton kButton = kObj.GetComponent<ListButton>();
            kButton.m_kImage.overrideSprite = null;

            if (kButton.m_kNameLabel.text == sName)
            {
                kButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }

    /// <summary>
    /// Matches on the GameObject name, which is the full item string even on header rows whose
    /// label shows only the prefix.
    /// </summary>
    public void setActive2(string sID)
    {
        foreach (GameObject kObj in m_akListObjects)
        {
            ListButton kButton = kObj.GetComponent<ListButton>();
            kButton.m_kImage.overrideSprite = null;

            if (kObj.name == sID)
            {
                kButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }

    /// <summary>
    /// The lambda captures sItem on each call, so each button reports its own string. The parameter
    /// shadows the field, which lets headers pass openSubMenu in its place.
    /// </summary>
    private void passLambdaFunction(ListButton kListButton, string sItem, System.Action<string> kLambdaFunction)
    {
        kListButton.m_kButton.onClick.AddListener(() => { kLambdaFunction(sItem); });
    }

    /// <summary>
    /// Highlighting by index has no effect here; rows are highlighted by name through setActive and
    /// setActive2.
    /// </summary>
    public override void highlightRow(int nId)
    {
    }

    /// <summary>
    /// Collects the IncludeFeatureListText label text of each row, in row order.
    /// </summary>
    public List<string> entries()
    {
        List<string> asEntries = new List<string>();

        for (int i = 0; i < m_akListObjects.Count; i++)
        {
            asEntries.Add(m_akListObjects[i].GetComponent<IncludeFeatureListText>().m_kLabel.text);
        }

        return asEntries;
    }

    /// <summary>
    /// A header that is not open rebuilds the list with its sub items inserted; the open header
    /// collapses the list back to asItems.
    /// </summary>
    private void openSubMenu(string sItem)
    {       
        if(sOpen != sItem)
        {
            int nPosition = -1;
            int nLength = 0;
            sOpen = sItem;

            List<string> asList = new List<string>();

            for (int i = 0; i < asItems.Count; i++)
            {
                if(asItems[i] != sItem)
                {
                    asList.Add(asItems[i]);
                }
                else
                {
                    asList.Add(asItems[i]);

                    // The position is the row just after the header, since the header is already
                    // added. Example: opening Sound(A) in Sound(A), AI gives rows Sound(A),
                    // Sound(A), Sound(B), AI with position 1 and length 2.
                    nPosition = asList.Count;

                    foreach (string s in asSubItems[i])
                    {
                        asList.Add(s);
                        nLength++;
                    }
                }
            }

            // Mode 0 reuses the grouped fields, so asSubItems still lines up with asItems for the
            // nItem lookups of the rows that are not sub rows.
            clear();
            populateList(asList, 0, nPosition, nLength);
        }
        else
        {
            sOpen = string.Empty;
            clear();
            populateList(asItems, 0);
        }
    }
}
