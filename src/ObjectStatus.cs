/*
 * Shows the bought and locked badges of one home item by looking up its type and ID in GameData's
 * HomeItems. Both badges start hidden, so an item missing from HomeItems shows neither.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectStatus : MonoBehaviour 
{
    public HomeAccessoires eItemType;
    public int nID;

    public Image kImgLocked;
    public Image kImgBought;

	public void Check () 
    {
        kImgLocked.gameObject.SetActive(false);
        kImgBought.gameObject.SetActive(false);

        if(GameData.Instance.HomeItems.FindAll(o => o.eItemType == eItemType && o.nID == nID).Count > 0)
        {
            if(GameData.Instance.HomeItems.Find(o => o.eItemType == eItemType && o.nID == nID).bBought)
            {
                kImgBought.gameObject.SetActive(true);
            }

            // Items of the same type after ID 1 stay locked until the item with the previous ID is
            // bought.
            if(nID != 1)
            {
                if(GameData.Instance.HomeItems.Find(o => o.eItemType == eItemType && o.nID == nID - 1).bBought == false)
                {
                    kImgLocked.gameObject.SetActive(true);
                }
            }
        }
	}
}
