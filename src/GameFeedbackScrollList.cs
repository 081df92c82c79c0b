/*
 * Builds a scroll list of technology rows for either one game or a box of games, keeping only
 * non-feature technologies of the requested type. Each row is a clone of the list prefab, named
 * and labelled with the technology name. It gets zero to three thumb icons from the technology's
 * popularity at a release year, and a dark or light stripe by row order. Rows are kept in
 * m_akListObjects, which the highlighting, background and entries methods later walk in order. The
 * constructors do all the building, so the list is filled once on creation; later methods only
 * change override sprites or read labels.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Events;



public class GameFeedbackScrollList : CreateScrollList
{
    /// <summary>
    /// Stripe sprites are loaded when each instance is created. kLightBackground also serves as the
    /// reference that changeBackground compares against to choose the light or dark replacement.
    /// </summary>
    private Sprite kLightBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
    private Sprite kArchivedBackground  = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite));
    private Sprite kDarkBackground  = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
    /// <summary>
    /// Sprite applied as an override by setActive and setActive2 to mark the selected row.
    /// </summary>
    private Sprite kHighlight = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));


    /// <summary>
    /// Game overload: rows come from that game's technologies, and popularity is read at the game's
    /// release year.
    /// </summary>
    public GameFeedbackScrollList(Game kGame, FeatureTechnology eTech, Transform kParent) : base("Prefabs/GoFeedbackListEntry", kParent)
    {
        populateList(kGame, eTech);
    }

    /// <summary>
    /// Box overload: rows are merged from every included product, and popularity is read at the
    /// box's release year.
    /// </summary>
    public GameFeedbackScrollList(Box kBox, FeatureTechnology eTech, Transform kParent) : base("Prefabs/GoFeedbackListEntry", kParent)
    {
        populateList(kBox, eTech);
    }
    
    // populates the list
    protected void populateList(Game kGame, FeatureTechnology eTech)
    {
        // Used only to turn technology IDs into display names.
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        int nRow = 0;
        foreach (NewTechnology kTech in kGame.Technologies)
        {
            // Features and technologies of other types are skipped entirely and do not advance
            // nRow.
            if (kTech.TechnologyType == eTech && !kTech.IsFeature )
            {
                string sTechnology = kGameManager.Technology.getTechnologyNameByID(kTech.ID);
                // The prefab loaded by the base constructor is cloned, and the clone is named
                // after the technology, which is what setActive2 later matches on.
                GameObject kGameObject = (GameObject)GameObject.Instantiate(m_kListObject);
                kGameObject.name = sTechnology;
                FeedbackListEntry kTextObject = kGameObject.GetComponent<FeedbackListEntry>();
                kTextObject.kLbName.text = sTechnology;
                kTextObject.transform.SetParent(m_kParent);
                RectTransform kRectTransform = kGameObject.GetComponent<RectTransform>();
                // SetParent keeps world scale by default, so local scale is reset to 1 to fit the
                // parent's layout.
                kRectTransform.localScale = new Vector3(1f, 1f, 1f);
                // All three thumbs start blank and fully transparent; the branches below reveal
                // only as many as the rating earns.
                kTextObject.kImgBackground.sprite = null;
                kTextObject.kImgThumb1.sprite = null;
                kTextObject.kImgThumb1.color = new Color(0f, 0f, 0f, 0f);
                kTextObject.kImgThumb2.sprite = null;
                kTextObject.kImgThumb2.color = new Color(0f, 0f, 0f, 0f);
                kTextObject.kImgThumb3.sprite = null;
                kTextObject.kImgThumb3.color = new Color(0f, 0f, 0f, 0f);
                // Each entry is read as year:value. The loop keeps the value of the last entry, in
                // list order, whose year is not after the release year. Example: entries 2000:30
                // and 2005:70 give 70 for release 2006 and 30 for release 2003. If no entry
                // qualifies the value stays 0, and a non-numeric part makes int.Parse throw.
                List<string> asPopularities = kTech.Popularity;
                string sThumbs = "0";
                foreach (string sPopularity in asPopularities)
                {
                    if (int.Parse(sPopularity.Split(':')[0]) <= kGame.releaseDate().Year)
                    {
                        sThumbs = sPopularity.Split(':')[1];
                    }
                }

                // Ratings map to icons: 0 to 20 gives one thumb down, 21 to 40 one middle thumb,
                // 41 to 60 one up, 61 to 80 two up, and above 80 three up. Example: 70 gives two
                // thumbs up, 40 gives the middle thumb.
                if (int.Parse(sThumbs) <= 20)
                {
                    kTextObject.kImgThumb1.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbDown");
                    kTextObject.kImgThumb1.color = new Color(1f, 1f, 1f, 1f);
                }
                else if (int.Parse(sThumbs) <= 40)
                {
                    kTextObject.kImgThumb1.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbMid");
                    kTextObject.kImgThumb1.color = new Color(1f, 1f, 1f, 1f);
                }
                else if (int.Parse(sThumbs) <= 60)
                {
                    kTextObject.kImgThumb1.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                    kTextObject.kImgThumb1.color = new Color(1f, 1f, 1f, 1f);
                }
                else if (int.Parse(sThumbs) <= 80)
                {
                    kTextObject.kImgThumb1.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                    kTextObject.kImgThumb1.color = new Color(1f, 1f, 1f, 1f);
                    kTextObject.kImgThumb2.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                    kTextObject.kImgThumb2.color = new Color(1f, 1f, 1f, 1f);
                }
                else
                {
                    kTextObject.kImgThumb1.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                    kTextObject.kImgThumb1.color = new Color(1f, 1f, 1f, 1f);
                    kTextObject.kImgThumb2.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                    kTextObject.kImgThumb2.color = new Color(1f, 1f, 1f, 1f);
                    kTextObject.kImgThumb3.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                    kTextObject.kImgThumb3.color = new Color(1f, 1f, 1f, 1f);
                }

                // Stripes alternate from dark; nRow counts only rows that were added, so skipped
                // technologies do not break the pattern.
                if (nRow % 2 == 0)
                {
                    kTextObject.kImgBackground.sprite = kDarkBackground;
                }
                else
                {
                    kTextObject.kImgBackground.sprite = kLightBackground;
                }
                // Storing the row is what lets the lookup methods and entries see it, in creation
                // order.
                m_akListObjects.Add(kTextObject.gameObject);

                nRow++;
            }
        }
    }

    protected void populateList(Box kBox, FeatureTechnology eTech)
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        int nRow = 0;
        foreach (Game kGame in kBox.akIncludedProducts)
        {
            foreach (NewTechnology kTech in kGame.Technologies)
            {
                if (kTech.TechnologyType == eTech && !kTech.IsFeature)
                {
                    string sTechnology = kGameManager.Technology.getTechnologyNameByID(kTech.ID);
                    
                    // A name already listed, from this or an earlier included game, is skipped
                    // before any row is built, so each technology appears once. Find returns null
                    // when there is no match, which Unity's object-to-bool conversion treats as
                    // false.
                    if (m_akListObjects.Find(o => o.name == sTechnology)) continue;

                    GameObject kGameObject = (GameObject)GameObject.Instantiate(m_kListObject);
                    kGameObject.name = sTechnology;
                    FeedbackListEntry kTextObject = kGameObject.GetComponent<FeedbackListEntry>();
                    kTextObject.kLbName.text = sTechnology;
                    kTextObject.transform.SetParent(m_kParent);
                    RectTransform kRectTransform = kGameObject.GetComponent<RectTransform>();
                    kRectTransform.localScale = new Vector3(1f, 1f, 1f);

                    kTextObject.kImgBackground.sprite = null;
                    kTextObject.kImgThumb1.sprite = null;
                    kTextObject.kImgThumb1.color = new Color(0f, 0f, 0f, 0f);
                    kTextObject.kImgThumb2.sprite = null;
                    kTextObject.kImgThumb2.color = new Color(0f, 0f, 0f, 0f);
                    kTextObject.kImgThumb3.sprite = null;
                    kTextObject.kImgThumb3.color = new Color(0f, 0f, 0f, 0f);
                    List<string> asPopularities = kTech.Popularity;
                    string sThumbs = "0";
                    foreach (string sPopularity in asPopularities)
                    {
                        // Unlike the game overload, the cutoff is the box's own release year, so
                        // every included game's technologies are rated against the same year.
                        if (int.Parse(sPopularity.Split(':')[0]) <= kBox.nReleaseYear)
                        {
                            sThumbs = sPopularity.Split(':')[1];
                        }
                    }


                    if (int.Parse(sThumbs) <= 20)
                    {
                        kTextObject.kImgThumb1.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbDown");
                        kTextObject.kImgThumb1.color = new Color(1f, 1f, 1f, 1f);
                    }
                    else if (int.Parse(sThumbs) <= 40)
                    {
                        kTextObject.kImgThumb1.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbMid");
                        kTextObject.kImgThumb1.color = new Color(1f, 1f, 1f, 1f);
                    }
                    else if (int.Parse(sThumbs) <= 60)
                    {
                        kTextObject.kImgThumb1.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                        kTextObject.kImgThumb1.color = new Color(1f, 1f, 1f, 1f);
                    }
                    else if (int.Parse(sThumbs) <= 80)
                    {
                        kTextObject.kImgThumb1.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                        kTextObject.kImgThumb1.color = new Color(1f, 1f, 1f, 1f);
                        kTextObject.kImgThumb2.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                        kTextObject.kImgThumb2.color = new Color(1f, 1f, 1f, 1f);
                    }
                    else
                    {
                        kTextObject.kImgThumb1.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                        kTextObject.kImgThumb1.color = new Color(1f, 1f, 1f, 1f);
                        kTextObject.kImgThumb2.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                        kTextObject.kImgThumb2.color = new Color(1f, 1f, 1f, 1f);
                        kTextObject.kImgThumb3.sprite = Tools.loadRessource<Sprite>("Textures/Buttons/ThumbUp");
                        kTextObject.kImgThumb3.color = new Color(1f, 1f, 1f, 1f);
                    }

                    // Parity counts only rows actually added, so skipped duplicates do not break
                    // the alternation.
                    if (nRow % 2 == 0)
                    {
                        kTextObject.kImgBackground.sprite = kDarkBackground;
                    }
                    else
                    {
                        kTextObject.kImgBackground.sprite = kLightBackground;
                    }
                    m_akListObjects.Add(kTextObject.gameObject);

                    nRow++;
                }
            }
        }
    }





    public override void add(Action<string> kLambdaFunction, params string[] asFeatures) { }

    public override void add(Action<string> kLambdaFunction, List<string> asFeatures) {}

    public void add(Action<string> kLambdaFunction, List<string> asFeatures, bool bAvailableData = false) { }

    /// <summary>
    /// Overrides the stripe of rows labelled sFeature. Rows whose base sprite is the light stripe
    /// get kLightSprite and every other row gets kDarkSprite, so the alternation stays visible. The
    /// base sprite is untouched, which is why setting overrideSprite to null restores the stripe.
    /// With bSetItBack only the first matching row is cleared before the loop stops; without it
    /// every matching row is changed.
    /// </summary>
    public void changeBackground(string sFeature, Sprite kLightSprite, Sprite kDarkSprite, bool bSetItBack = false)
    {
        foreach (GameObject kGameObject in m_akListObjects)
        {
            ListButton kListButton = kGameObject.GetComponent<ListButton>();
            if (kListButton.m_kNameLabel.text == sFeature)
            {
                if (bSetItBack)
                {
                    kListButton.m_kImage.overrideSprite = null;
                    break;
                }
                if (kListButton.m_kImage.sprite == kLightBackground)
                {
                    kListButton.m_kImage.overrideSprite = kLightSprite;
                }
                else
                {
                    kListButton.m_kImage.overrideSprite = kDarkSprite;
                }
            }
        }
    }

    /// <summary>
    /// Same as the single-name overload for each name: with bSetItBack each name's first match is
    /// cleared.
    /// </summary>
    public void changeBackground(List<string> sFeatures, Sprite kLightSprite, Sprite kDarkSprite, bool bSetItBack = false)
    {
        foreach (string sFeature in sFeatures)
        {
            foreach (GameObject kGameObject in m_akListObjects)
            {
                ListButton kListButton = kGameObject.GetComponent<ListButton>();
                if (kListButton.m_kNameLabel.text == sFeature)
                {
                    if (bSetItBack)
                    {
                        kListButton.m_kImage.overrideSprite = null;
                        // break leaves only the inner row loop, so the next name is still
                        // processed.
                        break;
                    }
                    if (kListButton.m_kImage.sprite == kLightBackground)
                    {
                        kListButton.m_kImage.overrideSprite = kLightSprite;
                    }
                    else
                    {
                        kListButton.m_kImage.overrideSprite = kDarkSprite;
                    }
                }
            }
        }
    }



    /// <summary>
    /// Removes the override from every row, then highlights those whose label equals sName, so a
    /// previous selection or changeBackground override is discarded.
    /// </summary>
    public void setActive(string sName)
    {
        foreach (GameObject kGameObject in m_akListObjects)
        {
            ListButton kListButton = kGameObject.GetComponent<ListButton>();
            kListButton.m_kImage.overrideSprite = null;
            if (kListButton.m_kNameLabel.text == sName)
            {
                kListButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }

    /// <summary>
    /// Same as setActive but matches the GameObject name, which populateList set to the technology
    /// name.
    /// </summary>
    public void setActive2(string sID)
    {
        foreach (GameObject kGameObject in m_akListObjects)
        {
            ListButton kListButton = kGameObject.GetComponent<ListButton>();
            kListButton.m_kImage.overrideSprite = null;
            if (kGameObject.name == sID)
            {
                kListButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }



    private void passLambdaFunction(ListButton kListButton, string sFeature, Action<string> kLambdaFunction)
	{
	}
	
	public override void highlightRow(int nId)
	{
	}

	// return a list of "included features"
	public List<string> entries()
	{
        // Reads the label text of each stored row in insertion order; with no rows the result is
        // an empty list.
        List<string> temp = new List<string>();
        
        for(int i=0; i<m_akListObjects.Count;  i++){
        	temp.Add( m_akListObjects[i].GetComponent<IncludeFeatureListText>().m_kLabel.text );
        }

		return temp;
	}
}
