/*
 * Drives the office screen's research dialog and employee panel, turning shared game state into
 * Unity UI text, images and button states. Selecting a technology in onTechList sets
 * m_sActiveTech, rebuilds the feature list whose clicks call onTechFeatureList, and decides which
 * of the research and buy buttons are enabled. onStartResearching and onBuyResearch charge
 * GameData.Instance.CorporateAccount and the newest balance sheet, then add entries to
 * GameData.Instance.Researched, which every research view reads back. The employee half fills a
 * detail view for the selected employee and re-sorts the scroll list from a combo box whose item
 * order matches the sort cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Kender.uGUI;

public partial class OfficeGUIHelper : MonoBehaviour
{
	#region Methods: public

	/// <summary>
	/// Fills the research dialog for a technology picked from the list. It stores the name in
	/// m_sActiveTech before anything else, because createTechFeatureList and the buy and research
	/// handlers read that field. Price, requirements and button states come from the technology
	/// data, and a matching Researched entry then overrides all of them.
	/// </summary>
	public void onTechList(string sTechnology)
	{
		m_sActiveTech = sTechnology;
		m_bIsFeature = false;

		// Get data of the technology
		NewTechnology t = m_kGameManager.Technology.getTechnologyDataByName(sTechnology);

		if(t == null) {
			return;
		}

		// Calculate cost reduction
		int yearDiff = Timeline.Instance.Year - t.Year;
		// The monthly reduction counts every month since January of the technology's year.
		// Example: Costs 100000, Year 2000, now March 2002, CostsReducePerMonth 1000 gives
		// yearDiff 2, 24 + 3 - 1 = 26 months and 100000 - 26000 = 74000. A current year before
		// t.Year makes the month count negative, so the cost rises above Costs.
		float costReduce = t.Costs - (((yearDiff * 12f) + Timeline.Instance.Month - 1) * t.CostsReducePerMonth);

		// CostsMinimum is a floor, so a reduction that runs past it shows exactly the minimum.
		if(costReduce <= t.CostsMinimum) {
			costReduce = t.CostsMinimum;
		}

		// The float is truncated toward zero, not rounded, before it is shown or charged.
		int costs = (int)costReduce;

		// Reset the warning text
		m_kResearchWarning.text = string.Empty;

		// Set up the overview part of the search dialog-------------------
		m_kResearchOverviewTechImage.gameObject.SetActive(true);
		// The sprite path is built from the technology type and ID, so both must match a resource
		// folder and file name.
		m_kResearchOverviewTechImage.sprite = Tools.loadRessource<Sprite>("Textures/Technologies/" + t.TechnologyType + "/" + t.ID);
		m_kResearchOverviewTechName.text = sTechnology;
		m_kResearchCostsLabel.text = Texts.Office("Research costs:");
		m_kResearchDaysLabel.text = Texts.Office("Research days:");
		m_kResearchPriceLabel.text = Texts.Office("Retail price:");
		m_kResearchRequirementsLabel.text = Texts.Office("Requirements:");
		string sRequirements;
		// With no requirements the label is hidden and the value cleared, so a previous
		// technology's list does not stay on screen.
		if(t.Requirements.Count == 0) {
			m_kResearchRequirementsLabel.gameObject.SetActive(false);
			m_kResearchRequirements.text = string.Empty;
		} else {
			m_kResearchRequirementsLabel.gameObject.SetActive(true);
			sRequirements = string.Empty;
			foreach(string requirement in t.Requirements) {

				// A requirement written as "techID+featureID" refers to a feature of another
				// technology and is shown as both names joined by " - ". This matches the combined
				// ID that onBuyResearch stores for a bought feature.
				if(requirement.Contains("+")) {
					sRequirements += m_kGameManager.Technology.getTechnologyNameByID(requirement.Split('+')[0]) + " - " + m_kGameManager.Technology.getTechnologyNameByID(requirement.Split('+')[1]) + ", ";
				} else {
					sRequirements += m_kGameManager.Technology.getTechnologyNameByID(requirement) + ", ";
				}
				
			}
			// Each name is followed by ", ", so removing the last two characters drops only the
			// trailing separator. The list is not empty here, so the string has at least those two
			// characters.
			sRequirements = sRequirements.Remove(sRequirements.Length - 2);
			m_kResearchRequirements.text = sRequirements;
		}
		m_kResearchCostsLabel.gameObject.SetActive(true);
		m_kResearchDaysLabel.gameObject.SetActive(true);

		// Calculate retail price if the tech is already present
		if(yearDiff >= 1) {
			m_kResearchPriceLabel.gameObject.SetActive(true);
		}

		m_kResearchCosts.text = Tools.getMoneyNumber(costs.ToString(), 0, false);
		m_kResearchDays.text = t.ProductionDays.ToString();

		// Calculate retail price if the tech is already present
		if(yearDiff >= 1) {
			// The retail price is 1.5 times the truncated research cost. Example: 74000 gives
			// 111000, the same figure onBuyResearch charges for a technology.
			m_kResearchPrice.text = Tools.getMoneyNumber(((int)(costs * 1.5f)).ToString(), 0, false);
			m_kResearchBuy.interactable = true;
		} else {
			m_kResearchPriceLabel.gameObject.SetActive(false);
			m_kResearchPrice.text = string.Empty;
			m_kResearchBuy.interactable = false;
		}

		// Set up the technology description part of the search dialog-------------------
		m_kResearchDesc.text = m_kGameManager.Technology.getTechnologyDescriptionByID(t.ID);
		m_kResearchResearch.interactable = true;

		// Built after m_sActiveTech is set, because TechScrollList is given that field as its
		// active technology.
		createTechFeatureList(sTechnology, (string arg) => onTechFeatureList(arg));
		
		// Entries are matched by translating each stored ID back to a name and comparing it with
		// the selected name. Combined "tech+feature" IDs of bought features go through the same
		// lookup.
		if(GameData.Instance.Researched.Count != 0) {
			foreach(NewTechnology tech in GameData.Instance.Researched) {
				if(sTechnology == m_kGameManager.Technology.getTechnologyNameByID(tech.ID)) {
					// Research counts as finished once the game time reaches the start date plus
					// ProductionDays. Before that the label reads "Being researched!", and in both
					// cases every price, day and requirement field is hidden and both buttons are
					// disabled.
					DateTime kDateFinished = tech.ResearchStartDate.AddDays(tech.ProductionDays);
					if(Timeline.Instance.Time < kDateFinished) {
						m_kResearchCostsLabel.text = Texts.Office("Being researched!");
					} else {
						m_kResearchCostsLabel.text = Texts.Office("Already researched!");
					}
					m_kResearchResearch.interactable = false;
					m_kResearchBuy.interactable = false;
					m_kResearchCostsLabel.gameObject.SetActive(true);
					m_kResearchDaysLabel.gameObject.SetActive(false);
					m_kResearchPriceLabel.gameObject.SetActive(false);
					m_kResearchRequirementsLabel.gameObject.SetActive(false);
					m_kResearchDaysLabel.text = string.Empty;
					m_kResearchPriceLabel.text = string.Empty;
					m_kResearchRequirementsLabel.text = string.Empty;
					m_kResearchCosts.text = string.Empty;
					m_kResearchDays.text = string.Empty;
					m_kResearchPrice.text = string.Empty;
					m_kResearchRequirements.text = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Replaces the feature list under m_kResearchFeaturesParent with the features available for
	/// the named technology, wiring each entry to kLambdaFunction.
	/// </summary>
	public void createTechFeatureList(string sTechnology, Action<string> kLambdaFunction) 
	{
		// destroy previous features
		if(m_kResearchFeatures != null) {
			// The old list is cleared first so its entries do not pile up next to the new ones
			// under the same parent.
			m_kResearchFeatures.clear();
		}

		m_kResearchFeatures = new TechScrollList(m_kGameManager.Technology.getAllAvailableFeatureNames(m_kGameManager.Technology.getTechnologyDataByName(sTechnology)), m_kResearchFeaturesParent, kLambdaFunction,false, m_sActiveTech);
		// A vertical normalized position of 1 scrolls the ScrollRect back to the top for each new
		// list.
		m_kResearchFeaturesParent.GetComponentInParent<ScrollRect>().verticalNormalizedPosition = 1f ;
	}

	/// <summary>
	/// Shows a feature of the active technology. It always disables both buttons first, and only
	/// the two Researched checks below turn buying back on or mark the feature as owned.
	/// m_bIsFeature tells onBuyResearch to price and store the feature instead of the technology.
	/// </summary>
	public void onTechFeatureList(string sFeature) 
	{
		m_bIsFeature = true;
		NewTechnology kSelectedFeature = m_kGameManager.Technology.getTechnologyDataByName(sFeature);

		if(kSelectedFeature == null) {
			return;
		}

		// Calculate cost reduction
		int yearDiff = Timeline.Instance.Year - (m_kGameManager.Technology.getTechnologyDataByName(m_sActiveTech).Year + kSelectedFeature.Year);
		float costReduce = kSelectedFeature.Costs - (((yearDiff * 12f) + Timeline.Instance.Month - 1) * kSelectedFeature.CostsReducePerMonth);

		if(costReduce <= kSelectedFeature.CostsMinimum) {
			costReduce = kSelectedFeature.CostsMinimum;
		}

		int costs = (int)costReduce;

		// Reset the warning text
		m_kResearchWarning.text = string.Empty;

		// Set up the overview part of the search dialog-------------------
		m_kResearchOverviewTechImage.gameObject.SetActive(true);
		m_kResearchOverviewTechName.text = sFeature;
		m_kResearchDaysLabel.text = string.Empty;
		m_kResearchPriceLabel.text = string.Empty;
		m_kResearchRequirementsLabel.text = string.Empty;
		m_kResearchDaysLabel.gameObject.SetActive(false);
		m_kResearchPriceLabel.gameObject.SetActive(false);
		m_kResearchRequirementsLabel.gameObject.SetActive(false);
		m_kResearchDays.text = string.Empty;
		m_kResearchPrice.text = string.Empty;
		m_kResearchRequirements.text = string.Empty;
		m_kResearchResearch.interactable = false;
		m_kResearchBuy.interactable = false;

		// The first check only asks whether the active technology itself has any Researched entry.
		// If it has, the feature can be bought at the reduced cost, shown as "Price to buy:".
		if(GameData.Instance.Researched.Count != 0) {
			if(GameData.Instance.Researched.FindAll(
				    delegate(NewTechnology o) {
				return o.ID == m_kGameManager.Technology.getTechnologyDataByName(m_sActiveTech).ID;
			}).Count >= 1) {
				m_kResearchResearch.interactable = false;
				m_kResearchBuy.interactable = true;
				m_kResearchCostsLabel.text = Texts.Office("Price to buy:");
				m_kResearchCostsLabel.gameObject.SetActive(true);
				m_kResearchCosts.text = Tools.getMoneyNumber(costs.ToString(), 0, false);
				m_kResearchDesc.text = m_kGameManager.Technology.getTechnologyDescriptionByID(kSelectedFeature.ID);
				// Feature requirements are shown by plain ID lookup. Unlike onTechList, this
				// branch does not split "+" entries.
				if(kSelectedFeature.Requirements.Count == 0) {
					m_kResearchRequirementsLabel.gameObject.SetActive(false);
					m_kResearchRequirements.text = string.Empty;
				} else {
					m_kResearchRequirementsLabel.gameObject.SetActive(true);
					string result = string.Empty;
					foreach(string requirement in kSelectedFeature.Requirements) {
						result += m_kGameManager.Technology.getTechnologyNameByID(requirement) + ", ";
					}
					result = result.Remove(result.Length - 2);
					m_kResearchRequirements.text = result;
				}
			}

			// The second check looks for the combined "techID+featureID" entry that onBuyResearch
			// adds. Because it runs after the first check, it overrides that branch and shows the
			// feature as already researched with both buttons off.
			if(GameData.Instance.Researched.FindAll(
				   delegate(NewTechnology o) {
					return o.ID == m_kGameManager.Technology.getTechnologyDataByName(m_sActiveTech).ID + "+" + kSelectedFeature.ID;
					}).Count >= 1)
			{
				m_kResearchResearch.interactable = false;
				m_kResearchBuy.interactable = false;
				m_kResearchWarning.text = string.Empty;
				m_kResearchOverviewTechImage.gameObject.SetActive(true);
				m_kResearchOverviewTechName.text = sFeature;
				m_kResearchDaysLabel.text = string.Empty;
				m_kResearchPriceLabel.text = string.Empty;
				m_kResearchRequirementsLabel.text = string.Empty;
				m_kResearchDaysLabel.gameObject.SetActive(false);
				m_kResearchPriceLabel.gameObject.SetActive(false);
				m_kResearchRequirementsLabel.gameObject.SetActive(false);
				m_kResearchDays.text = string.Empty;
				m_kResearchPrice.text = string.Empty;
				m_kResearchRequirements.text = string.Empty;
				m_kResearchCostsLabel.gameObject.SetActive(true);
				m_kResearchCostsLabel.text = Texts.Office("Already researched!");
				m_kResearchCosts.text = string.Empty;
				m_kResearchDesc.text = m_kGameManager.Technology.getTechnologyDescriptionByID(kSelectedFeature.ID);
			}
		}
		// Stored only after a successful lookup. onBuyResearch reads it again when m_bIsFeature is
		// true.
		m_sActiveFeature = sFeature;
	}

	/// <summary>
	/// Cancels the running research by removing the last Researched entry whose Own flag is false.
	/// onStartResearching adds such entries without setting Own. FindLast returns null when no
	/// entry matches. The progress display is then reset to its idle text.
	/// </summary>
	public void onCancelResearch()
	{
		GameData.Instance.Researched.Remove(GameData.Instance.Researched.FindLast(
			    delegate(NewTechnology o) {
			return !o.Own;
		}));

		m_kResearchCancel.interactable = false;
		m_kResearchProgressBar.gameObject.SetActive(false);
		m_kResearchTechImage.gameObject.SetActive(false);
		m_kResearchProgress.fillAmount = 0;
		m_kResearchTechName.text = Texts.Office("Research a technology!");
	}

	/// <summary>
	/// Starts researching the active technology. It checks, in order, that no unowned entry is
	/// pending, that all requirements are met and that the account can pay, and stops at the first
	/// check that fails.
	/// </summary>
	public void onStartResearching()
	{
		// FindIndex gives -1 when there is no such entry, so any unowned entry, at index 0 too,
		// blocks a new start.
		if(GameData.Instance.Researched.FindIndex(
			   delegate(NewTechnology o) {
			return !o.Own;
		}) >= 0)
		{
			return;
		}

		// Get data of the technology
		NewTechnology t = m_kGameManager.Technology.getTechnologyDataByName(m_sActiveTech);

		if(t == null) {
			return;
		}

		// Each Researched entry whose ID equals a requirement adds one to the count. With two
		// requirements and only one of them present, the count of 1 is below 2 and the warning is
		// shown.
		int requirements = 0;
		if(t.Requirements.Count != 0 && GameData.Instance.Researched.Count != 0) {
			foreach(string requirement in t.Requirements) {
				foreach(NewTechnology researched in GameData.Instance.Researched) {
					if(researched.ID == requirement) {
						requirements++;
					}
				}
			}
		}

		if(t.Requirements.Count > requirements) {
			m_kResearchWarning.text = Texts.Office("Required technology not researched yet!");
			return;
		}

		// Calculate cost reduction
		int yearDiff = Timeline.Instance.Year - t.Year;
		// Same reduced-cost formula as onTechList. Research is charged this base cost, not the 1.5
		// times retail price.
		float costReduce = t.Costs - (((yearDiff * 12f) + Timeline.Instance.Month - 1) * t.CostsReducePerMonth);

		if(costReduce <= t.CostsMinimum) {
			costReduce = t.CostsMinimum;
		}

		int costs = (int)costReduce;

		// Check if player can buy for the price
		if(GameData.Instance.CorporateAccount < costs) {
			m_kGameManager.Hud.showNote(Texts.Office("You can't afford this technology!"));
			return;
		}

		// Set realistic values in costs and technology database
		GameData.Instance.CorporateAccount -= costs;
		// Last() needs at least one balance sheet. The spending is booked on the last one in the
		// list.
		GameData.Instance.BalanceSheets.Last().OutgoingsResearch += costs;

		// The new entry keeps the technology's ID and data, with today's start date. onTechList
		// adds ProductionDays to that date to tell running research from finished research.
		NewTechnology newTech = new NewTechnology(t.ID, t);
		newTech.ResearchStartDate = Timeline.Instance.Time;
		newTech.InResearch = true;

		GameData.Instance.Researched.Add(newTech);

		// Deactivate the buy-mode, and research-mode, so a finished research is not started again
		m_kResearchBuy.interactable = false;
		m_kResearchResearch.interactable = false;
	}

	/// <summary>
	/// Buys the active technology or, when m_bIsFeature is set, the active feature. The purchase is
	/// stored as an owned entry, so it skips the running-research slot that onStartResearching and
	/// onCancelResearch use.
	/// </summary>
	public void onBuyResearch()
	{
		NewTechnology t;
		// The two name fields are chosen by the flag that onTechList clears and onTechFeatureList
		// sets, so the last view shown decides what is bought.
		if(!m_bIsFeature) {
			t = m_kGameManager.Technology.getTechnologyDataByName(m_sActiveTech);
		} else {
			t = m_kGameManager.Technology.getTechnologyDataByName(m_sActiveFeature);
		}

		// Same requirement count as onStartResearching: every matching Researched entry adds one.
		int requirements = 0;
		if(t.Requirements.Count != 0 && GameData.Instance.Researched.Count != 0) {
			foreach(string requirement in t.Requirements) {
				foreach(NewTechnology researched in GameData.Instance.Researched) {
					if(researched.ID == requirement) {
						requirements++;
					}
				}
			}
		}

		if(t.Requirements.Count > requirements) {
			m_kResearchWarning.text = Texts.Office("Required technology not researched yet!");
			return;
		}

		// Calculate cost reduction; a feature's Year is an offset from its technology's, as onTechFeatureList reads it
		int yearDiff = Timeline.Instance.Year - (t.IsFeature ? m_kGameManager.Technology.getTechnologyDataByName(m_sActiveTech).Year + t.Year : t.Year);
		float costReduce = t.Costs - (((yearDiff * 12f) + Timeline.Instance.Month - 1) * t.CostsReducePerMonth);

		if(costReduce <= t.CostsMinimum) {
			costReduce = t.CostsMinimum;
		}

		// A technology is bought at the retail price that onTechList shows, a feature at its price to buy
		int costs = t.IsFeature ? (int)costReduce : (int)((int)costReduce * 1.5f);

		// Check if player can buy for the price
		if(GameData.Instance.CorporateAccount < costs) {
			m_kGameManager.Hud.showNote(Texts.Office("You can't afford this technology!"));
			return;
		}

		// Set realistic values in costs and technology database
		GameData.Instance.CorporateAccount -= costs;
		GameData.Instance.BalanceSheets.Last().OutgoingsResearch += costs;

		string sID = t.ID;
		if(t.IsFeature) {
			// Features are stored under "techID+featureID", the form that the second check in
			// onTechFeatureList and the "+" requirements in onTechList look for.
			sID = m_kGameManager.Technology.getTechnologyDataByName(m_sActiveTech).ID + "+" + t.ID;
		}
		NewTechnology newTech = new NewTechnology(sID, t);
		// Own marks the entry as bought, so onStartResearching's unowned check and
		// onCancelResearch's removal both pass over it.
		newTech.Own = true;

		GameData.Instance.Researched.Add(newTech);

		// The technology list and the detail view are rebuilt so the new purchase shows at once.
		// onTechList resets m_bIsFeature to false, and calling onTechFeatureList afterwards
		// restores feature mode and its owned state.
		initializeResearchPanel(m_kGameManager.Technology.getAvailableTechnologyNames(m_eActiveTech), (string arg) => onTechList(arg), 0);
		onTechList(m_sActiveTech);

		if(t.IsFeature) {
			onTechFeatureList(m_sActiveFeature);
		}
	}

	/// <summary>
	/// Sets the localized captions of the employee panel and rebuilds the sort combo box. Its
	/// fourteen items are added in the order that sortEmployeeScrollList's cases 0 to 13 expect.
	/// </summary>
	public void initializeEmployeePanel()
	{
		m_akEmployeeTags[0].text = Texts.Office("Name") + ":";
		m_akEmployeeTags[1].text = Texts.Office("Age") + ":"; 
		m_akEmployeeTags[2].text = Texts.Office("Position") + ":";
		m_akEmployeeTags[3].text = Texts.Office("Contract") + ":";
		m_akEmployeeTags[4].text = Texts.Office("Salary") + ":";
		m_akEmployeeTags[5].text = Texts.Office("Quality") + ":";
		m_akEmployeeTags[6].text = Texts.Office("Speed") + ":";
		m_akEmployeeTags[7].text = Texts.Office("Satisfaction") + ":";
		m_akEmployeeTags[8].text = Texts.Office("Project") + ":";

		m_kProgrammerButtonText.text = Texts.DeveloperOffice("Programmer");
		m_kGraphicArtistButtonText.text = Texts.DeveloperOffice("Graphic artist");
		m_kSoundDesignerButtonText.text = Texts.DeveloperOffice("Sound designer");

		m_kEducationButtonText.text = Texts.Office("Training");
		m_kPromoteButtonText.text = Texts.Office("Promote");
		m_kDismissButtonText.text = Texts.Office("Dismiss");

		m_kLbEmployeeSortBy.text = Texts.Misc("201");

		if(m_CbxEmployeeSortBy != null) {
			m_CbxEmployeeSortBy.ClearItems();
		}

		// Items come in ascending and descending pairs, matching the OrderBy and OrderByDescending
		// pairs in sortEmployeeScrollList. Inserting or reordering items shifts every case after
		// that point.
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("202")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("203")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("225")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("226")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("223")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("224")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("215")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("216")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("217")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("218")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("219")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("220")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("221")));
		m_CbxEmployeeSortBy.AddItems(new ComboBoxItem(Texts.Misc("222")));
		m_CbxEmployeeSortBy.SelectItem(0);

		// The handler is attached after SelectItem(0), so the initial selection is made before
		// sortEmployeeScrollList is attached.
		m_CbxEmployeeSortBy.OnSelectionChanged = sortEmployeeScrollList;
	}

	/// <summary>
	/// Re-sorts the employee scroll list by the combo box's SelectedIndex and rebuilds the list
	/// with that index.
	/// </summary>
	public void sortEmployeeScrollList(int n) 
	{
		// The sorted list is a new list copied from the scroll list's employees, so sorting does
		// not reorder the scroll list's own collection.
		var akEmployees = new List<Employee>(m_kMainScript.m_kScrollList.m_akEmployees);
		switch(m_CbxEmployeeSortBy.SelectedIndex) {
		    // Cases 0 and 1 sort by the second space-separated word of Name. A name without a
		    // space has no index 1, and Split then yields too few parts.
		    case 0 : akEmployees = akEmployees.OrderBy(o => o.Name.Split(' ')[1]).ToList(); break;
		    case 1 : akEmployees = akEmployees.OrderByDescending(o => o.Name.Split(' ')[1]).ToList(); break;
		    case 2 : akEmployees = akEmployees.OrderBy(o => o.Contract).ToList(); break;
		    case 3 : akEmployees = akEmployees.OrderByDescending(o => o.Contract).ToList(); break;
		    case 4 : akEmployees = akEmployees.OrderBy(o => o.Age).ToList(); break;
		    case 5 : akEmployees = akEmployees.OrderByDescending(o => o.Age).ToList(); break;
		    case 6 : akEmployees = akEmployees.OrderBy(o => o.Wage).ToList(); break;
		    case 7 : akEmployees = akEmployees.OrderByDescending(o => o.Wage).ToList(); break;
		    case 8 : akEmployees = akEmployees.OrderBy(o => o.Position).ToList(); break;
		    case 9 : akEmployees = akEmployees.OrderByDescending(o => o.Position).ToList(); break;
		    case 10 : akEmployees = akEmployees.OrderBy(o => o.Quality).ToList(); break;
		    case 11 : akEmployees = akEmployees.OrderByDescending(o => o.Quality).ToList(); break;
		    case 12 : akEmployees = akEmployees.OrderBy(o => o.Speed).ToList(); break;
		    case 13 : akEmployees = akEmployees.OrderByDescending(o => o.Speed).ToList(); break;
		    default: break;
		}
		// Any index outside 0 to 13 falls to the default case and rebuilds the list in its current
		// order.
		m_kMainScript.createScrollList(akEmployees, m_CbxEmployeeSortBy.SelectedIndex);
	}

	/// <summary>
	/// Sets the programmer toggle back on and closes the sort combo box's item list.
	/// </summary>
	public void deinitializeEmployeePanel()
	{
		m_kProgrammerButtonText.GetComponentInParent<Toggle>().isOn = true;
		
		m_CbxEmployeeSortBy.HideItems();
	}

	/// <summary>
	/// Clears the selected employee, disables the action buttons and blanks the detail fields and
	/// stars.
	/// </summary>
	public void resetEmployeeData()
	{
		m_kActiveEmployee = null;
		// Passing null is allowed here because setEmployee only reads the employee when its flag
		// is true.
		setEmployee(false, null);

		// Set empty stars
		for(int i = 0; i < 5; ++i) {
			// The grey sprite is loaded once per star pair and shared by the quality and speed
			// images.
			Sprite kStar = Tools.loadRessource<Sprite>("Textures/Employees/star_grey");
			m_akQualityImages[i].sprite = kStar;
			m_akSpeedImages[i].sprite = kStar;
		}

		m_akEmployeeTexts[0].text = string.Empty;
		m_akEmployeeTexts[1].text = string.Empty;
		m_akEmployeeTexts[2].text = string.Empty;
		m_akEmployeeTexts[3].text = string.Empty;
		m_akEmployeeTexts[4].text = string.Empty;
		m_akEmployeeTexts[5].text = string.Empty;
		m_kHappiness.fillAmount = 0;
	}
	/// <summary>
	/// Enables training, promotion and dismissal only when an employee is set, then narrows that by
	/// project and contract. Promotion and training are disabled when the employee is in a project
	/// or has a project-based contract. Dismissal stays enabled for any set employee.
	/// </summary>
	private void setEmployee(bool bIfEmployeeIsSet, Employee kEmployee)
	{
		m_kEducateEmployee.interactable = bIfEmployeeIsSet;
		m_kPromoteEmployee.interactable = bIfEmployeeIsSet;
		m_kDismissEmployee.interactable = bIfEmployeeIsSet;

		// kEmployee must not be null when bIfEmployeeIsSet is true, since its fields are read
		// here.
		if(bIfEmployeeIsSet) {
			if(kEmployee.InProject) {
				m_kPromoteEmployee.interactable = false;
				m_kEducateEmployee.interactable = false;
			} else {
				m_kPromoteEmployee.interactable = true;
				m_kEducateEmployee.interactable = true;
			}

			if(kEmployee.Contract == EmployeeContract.Freelancer) {
				m_kPromoteButtonText.text = Texts.Misc("18"); //Hire
			} else if(kEmployee.Contract == EmployeeContract.Employee) {
				m_kPromoteButtonText.text = Texts.Office("Promote");
			} else { // Project based
				// Project-based employees get the hire caption with promotion and training both
				// disabled, whatever InProject said above.
				m_kPromoteButtonText.text = Texts.Misc("18"); //Hire
				m_kPromoteEmployee.interactable = false;
				m_kEducateEmployee.interactable = false;
			}
		} else {
			m_kPromoteButtonText.text = Texts.Office("Promote");
		}
	}

	/// <summary>
	/// Stores the employee as m_kActiveEmployee and fills the detail view: star ratings, job,
	/// contract, wage note, project and happiness. It ends with setEmployee so the buttons match
	/// this employee.
	/// </summary>
	public void addEmployeeProperties(Employee kEmployee)
	{
		// Store it globally
		m_kActiveEmployee = kEmployee;

		// Set up the employee window
		for(int i = 0; i < 5; ++i) {
			Sprite kStar;
			// Star i is gold when the rating is above i. Example: Quality 3 makes stars 0, 1 and 2
			// gold and stars 3 and 4 grey.
			if(kEmployee.Quality > i) {
				kStar = Tools.loadRessource<Sprite>("Textures/Employees/star_gold"); // Gold star
			} else {
				kStar = Tools.loadRessource<Sprite>("Textures/Employees/star_grey"); // Grey star
			}
			m_akQualityImages[i].sprite = kStar;

			if(kEmployee.Speed > i) {
				kStar = Tools.loadRessource<Sprite>("Textures/Employees/star_gold"); // Gold star
			} else {
				kStar = Tools.loadRessource<Sprite>("Textures/Employees/star_grey"); // Grey star
			}
			m_akSpeedImages[i].sprite = kStar;
		}

		//Set the Job text
		string sJob = checkJobType(kEmployee);

		//Set the wage text
		string sExtraHours;

		// The wage suffix text depends on the contract. Employees get two parts joined with " + ",
		// and any unlisted contract falls back to the freelancer text.
		switch(kEmployee.Contract) {
			case EmployeeContract.Employee :  
				sExtraHours = Texts.Misc("15") + " + " + Texts.Misc("17");
				break;
			case EmployeeContract.Freelancer :  
				sExtraHours = Texts.Misc("15");
				break;
			case EmployeeContract.Projectbased :  
				sExtraHours = Texts.Misc("16");
				break;
			default : 
				sExtraHours = Texts.Misc("15");
				break;
		}

		// Set the project description text
		int iDaysLeft = 0;
		// Seminar days are looked up only when the assigned project equals that localized text.
		// Otherwise iDaysLeft stays 0 and only the project name is shown.
		if(kEmployee.AssignedProject == Texts.Misc("30")) {
			iDaysLeft = Timeline.Instance.checkSeminars(kEmployee);
		}

		m_akEmployeeTexts[0].text = kEmployee.Name;
		m_akEmployeeTexts[1].text = kEmployee.Age + " " + Texts.University("Years");
		m_akEmployeeTexts[2].text = Texts.Misc(((int)kEmployee.Position).ToString()) + " " + sJob;
		// The contract's text key is its enum integer value plus 11.
		m_akEmployeeTexts[3].text = Texts.Misc(((int)kEmployee.Contract + 11).ToString());
		m_akEmployeeTexts[4].text = Tools.getMoneyNumber(kEmployee.Wage.ToString(), 0, false) + " / " + sExtraHours;
		if(iDaysLeft == 0) {
			m_akEmployeeTexts[5].text = kEmployee.AssignedProject;
		} else {
			m_akEmployeeTexts[5].text = kEmployee.AssignedProject + "\n\n" + iDaysLeft + Texts.Misc("39");
		}
		m_kHappiness.fillAmount = kEmployee.Happiness;

		// We got an employee :)
		setEmployee(true, kEmployee);
	}

	/// <summary>
	/// Returns the job title by list membership: programmers first, then graphic artists.
	/// </summary>
	public string checkJobType(Employee kEmployee)
	{
		if(GameData.Instance.Programmers.Contains(kEmployee)) {
			return Texts.University("Programmer");
		} else if(GameData.Instance.GraphicArtists.Contains(kEmployee)) {
			return Texts.University("Graphic Artists");
		} else {
			// Any employee in neither list, including one in no list at all, is labelled a sound
			// designer.
			return Texts.University("Sound Designer");
		}
	}

	#endregion
}
