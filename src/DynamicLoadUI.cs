/*
 * Creates, shows, hides and disposes of the game's menu panels on demand, loading each from a
 * prefab under the Resources UI folder the first time it is shown. Each panel follows one pattern:
 * an Active method instantiates the prefab if its field is null, names it, parents it under this
 * object and activates it. An Inactive method deactivates the panel and, for most panels, calls a
 * Destroy method that destroys it, nulls the field and asks Unity to unload unused assets. Other
 * scripts reach the component through the static instance set in Awake, and shared static fields
 * record which screen was last opened and whether the offer or video-reward panels are up. Some
 * panels are kept after hiding, either always or unless the device is a small phone, so the next
 * show reuses the same object.
 */
using UnityEngine;

/// <summary>
/// Extends CommonLoadUI, which supplies the bSmallPhone flag used throughout this class.
/// </summary>
public class DynamicLoadUI : CommonLoadUI
{
	/// <summary>
	/// Set in Awake to the awakened component and cleared in OnDestroy only by that same object;
	/// other code calls the panel methods through it.
	/// </summary>
	public static DynamicLoadUI instance;
	/// <summary>
	/// Each panel field holds the live instance or null. Null is what makes the next Active call
	/// instantiate a fresh copy, so every Destroy path must reset the field after destroying.
	/// </summary>
	protected GameObject objMainUI = null;
	/// <summary>
	/// Public panel fields can also be assigned from outside; if one is already non-null, the
	/// matching Active method reuses it instead of loading the prefab.
	/// </summary>
	public GameObject objUpdateHorseUI = null;
	protected GameObject objShopWithDollarUI = null;
	protected GameObject objShopWithToolUI = null;
	protected GameObject objLevelUI = null;
	protected GameObject objLevelInfoUI = null;
	protected GameObject objHorseSelectUI = null;
	public GameObject objBlackgroundUI = null;
	public GameObject objTutorialEquipUpUI = null;
	protected GameObject objDailyTaskUI = null;
	protected GameObject objDailyTaskWakeUI = null;
	protected GameObject objOfferTimeUI = null;
	protected GameObject objLevelOfferTimeUI = null;
	protected GameObject objTitleUI = null;
	protected GameObject objCreditsUI = null;
	public GameObject objStepRewardUI = null;
	protected GameObject objCenterUI = null;
	protected GameObject objDailyLoginUI = null;
	protected GameObject objExitUI = null;
	public GameObject objMoregamesFirstAwake = null;
	public GameObject objDailyBonusAwakeUI = null;
	public GameObject objDailyBonusNotConnectInternet = null;
	public GameObject objFirstWonRewardUI;
	public GameObject objVideoADUI;

	/// <summary>
	/// Star textures are loaded in Awake and exposed for other UI scripts; a missing resource
	/// leaves the field null because of the as cast.
	/// </summary>
	public Texture textureLightStar;
	public Texture textureGrayStar;

	#region Show Off Time UI
	public static EuEnableUI euShopPriviourUI;
	/// <summary>
	/// Records the screen last opened by an Active method: main, horse upgrade, both shops, level,
	/// level info, horse select or daily task. It starts at the first page and is not reset when a
	/// screen is hidden.
	/// </summary>
	public static EuEnableUI euCurShowOffTimeUI = EuEnableUI.enum_ui_firstpage;
	/// <summary>
	/// Shared by both offer panels: showing either sets it true, and hiding either sets it false
	/// even if the other is still shown.
	/// </summary>
	public static bool bShowOffertimeUI = false;
	#endregion

	/// <summary>
	/// Set by ActiveVideoRewardUI and cleared by InactiveVideoRewardUI.
	/// </summary>
	public static bool bShowVideoADUI = false;
	public static EuEnableUI euBelowVideoAdUI;
	public static int iCurPageLevelUI = 0;

	// jump look horse
	public GameObject objJumpLookAtStable = null;

	public Texture textureLightVideoAdBtn = null;
	public Texture textureBrayVideoAdBtn = null;

	void Awake()
	{
		// Assigned in Awake so the reference exists before other components use it from their
		// Start methods.
		DynamicLoadUI.instance = this;

		this.textureLightStar = Resources.Load("Texture/ui_img_xing_xin") as Texture;
		this.textureGrayStar = Resources.Load("Texture/ui_img_xing_xin2") as Texture;

		this.textureLightVideoAdBtn = Resources.Load("Texture/FREE02") as Texture;
		this.textureBrayVideoAdBtn = Resources.Load("Texture/FREE01") as Texture;

		// Only ever sets the inherited flag to true; on other configurations it keeps whatever
		// value it already had. When true, several Destroy methods free their panels and the step
		// reward panel is skipped.
		if (CFileData.euPhoneConfiguration == EuPhoneConfiguration.enum_config_smallphone)
		{
			bSmallPhone = true;
		}
	}

	void OnDestroy()
	{
		// The check keeps a newer component, which already replaced the static reference, from
		// having it wiped when this older one is destroyed.
		if (this == DynamicLoadUI.instance)
		{
			DynamicLoadUI.instance = null;
		}
	}

	#region Jump Look AT Stable
	public void ActiveJumpLookAtStable()
	{
		if (objJumpLookAtStable == null)
		{
			// Loaded once and cached in the field; repeated Active calls while it exists only
			// reactivate the same object.
			objJumpLookAtStable = Instantiate(Resources.Load("UI/JumpLookAtStable", typeof(GameObject))) as GameObject;
			objJumpLookAtStable.name = "JumpLookAtStable";
			// Assigning transform.parent keeps the panel's current world position while placing it
			// inside this UI hierarchy.
			objJumpLookAtStable.transform.parent = this.transform;
		}
		objJumpLookAtStable.SetActiveRecursively(true);
	}
	
	public void InactiveJumpLookAtStable()
	{
		if (objJumpLookAtStable != null)
		{
			objJumpLookAtStable.SetActiveRecursively(false);
			// Hiding is followed by destruction, so the next ActiveJumpLookAtStable builds a fresh
			// copy from the prefab.
			DestroyJumpLookAtStable ();
		}
	}
	
	public void DestroyJumpLookAtStable()
	{
		// Unity destroys the object at the end of the frame, but the field is nulled at once, so
		// an Active call in the same frame instantiates a new panel rather than reviving the dying
		// one.
		Destroy(objJumpLookAtStable);
		objJumpLookAtStable = null;
		// Frees prefabs and textures no longer referenced by any live object. The unload runs
		// asynchronously and follows almost every panel destruction in this class.
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region More Game Awake UI
	public void ActiveMoreGameAwakeUI()
	{
		Debug.Log ("jdoe-Dynamic-ActiveMoreGameAwakeUI");
		if (objMoregamesFirstAwake == null)
		{
			objMoregamesFirstAwake = Instantiate(Resources.Load("UI/moregamesFirstAwake", typeof(GameObject))) as GameObject;
			objMoregamesFirstAwake.name = "moregamesFirstAwake";
			objMoregamesFirstAwake.transform.parent = this.transform;
		}
		objMoregamesFirstAwake.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Only deactivates; the instance stays in the field and the next show reactivates it.
	/// </summary>
	public void InactiveMoreGameAwakeUI()
	{
		Debug.Log ("jdoe-Dynamic-InactiveMoreGameAwakeUI");
		if (objMoregamesFirstAwake != null)
		{
			objMoregamesFirstAwake.SetActiveRecursively(false);
		}
	}
	#endregion

	#region Daily Bonus Wake UI
	public void ActiveDailyBonusAwakeUI()
	{
		if (objDailyBonusAwakeUI == null)
		{
			objDailyBonusAwakeUI = Instantiate(Resources.Load("UI/DailyBonusConnectInternet", typeof(GameObject))) as GameObject;
			objDailyBonusAwakeUI.name = "DailyBonusConnectInternet";
			objDailyBonusAwakeUI.transform.parent = this.transform;
		}
		objDailyBonusAwakeUI.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Kept alive after hiding, like the not-connected variant below.
	/// </summary>
	public void InactiveDailyBonusAwakeUI()
	{
		if (objDailyBonusAwakeUI != null)
		{
			objDailyBonusAwakeUI.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Uses a separate prefab and field from the connected variant, so showing one does not hide
	/// the other.
	/// </summary>
	public void ActiveDailyBonusNotConnectInternetAwakeUI()
	{
		if (objDailyBonusNotConnectInternet == null)
		{
			objDailyBonusNotConnectInternet = Instantiate(Resources.Load("UI/DailyBonusNotConnectInternet", typeof(GameObject))) as GameObject;
			objDailyBonusNotConnectInternet.name = "DailyBonusNotConnectInternet";
			objDailyBonusNotConnectInternet.transform.parent = this.transform;
		}
		objDailyBonusNotConnectInternet.SetActiveRecursively(true);
	}

	public void InactiveDailyBonusNotConnectInternetAwakeUI()
	{
		if (objDailyBonusNotConnectInternet != null)
		{
			objDailyBonusNotConnectInternet.SetActiveRecursively(false);
		}
	}
	#endregion

	#region Main UI
	public void ActiveMainUI()
	{
		if (objMainUI == null)
		{
			objMainUI = Instantiate(Resources.Load("UI/MainUI", typeof(GameObject))) as GameObject;
			objMainUI.name = "MainUI";
			objMainUI.transform.parent = this.transform;
		}
		// Recorded before activation, so scripts enabled by SetActiveRecursively already see the
		// new screen value.
		DynamicLoadUI.euCurShowOffTimeUI = EuEnableUI.enum_ui_main;
		objMainUI.SetActiveRecursively(true);
	}

	public void InactiveMainUI()
	{
		if (objMainUI != null)
		{
			objMainUI.SetActiveRecursively(false);
			DestroyMainUI();
			// Leaving the main screen also destroys the daily task wake badge, so the badge does
			// not outlive it.
			this.InactiveDailyTaskWakeUI();
		}
	}

	public void DestroyMainUI()
	{
		Destroy(objMainUI);
		objMainUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region Update Horse UI
	public void ActiveUpdateHorseUI()
	{
		if (objUpdateHorseUI == null)
		{
			objUpdateHorseUI = Instantiate(Resources.Load("UI/UpdateHorseUI", typeof(GameObject))) as GameObject;
			objUpdateHorseUI.name = "UpdateHorseUI";
			objUpdateHorseUI.transform.parent = this.transform;
		}
		DynamicLoadUI.euCurShowOffTimeUI = EuEnableUI.enum_ui_update_horse;
		objUpdateHorseUI.SetActiveRecursively(true);
	}
	
	public void InactiveUpdateHorseUI()
	{
		if (objUpdateHorseUI != null)
		{
			objUpdateHorseUI.SetActiveRecursively(false);
			DestroyUpdateHorseUI();
		}
	}
	
	public void DestroyUpdateHorseUI()
	{
		Destroy(objUpdateHorseUI);
		objUpdateHorseUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region Shop UI
	public void ActiveShopWithDollarUI()
	{
		// If a ShopWithDollarUi already exists, it is adopted into the field rather than a second
		// copy being created. The instance check takes priority over the cached field.
		if (ShopWithDollarUi.instance == null)
		{
			if (objShopWithDollarUI == null)
			{
				objShopWithDollarUI = Instantiate(Resources.Load("UI/ShopWithDollarUI", typeof(GameObject))) as GameObject;
				objShopWithDollarUI.name = "ShopWithDollarUI";
				objShopWithDollarUI.transform.parent = this.transform;
			}
			objShopWithDollarUI.SetActiveRecursively(true);
		}
		else
		{
			if (objShopWithDollarUI == null)
			{
				objShopWithDollarUI = ShopWithDollarUi.instance.gameObject;
			}
			objShopWithDollarUI.SetActiveRecursively(true);
			// Only the adopted instance gets RefreshUI here; a newly instantiated shop is simply
			// activated.
			ShopWithDollarUi.instance.RefreshUI();
		}
		// Recorded after either branch runs, unlike most screens, which record before activating.
		DynamicLoadUI.euCurShowOffTimeUI = EuEnableUI.enum_ui_shop_dollar;
	}
	
	public void InactiveShopWithDollarUI()
	{
		if (objShopWithDollarUI != null)
		{
			objShopWithDollarUI.SetActiveRecursively(false);
			DestroyShopWithDollarUI ();
		}
	}
	
	public void DestroyShopWithDollarUI()
	{
		Destroy(objShopWithDollarUI);
		objShopWithDollarUI = null;
		Resources.UnloadUnusedAssets();
	}

	public void ActiveShopWithToolUI()
	{
		if (ShopWithToolUI.instance == null)
		{
			if (objShopWithToolUI == null)
			{
				objShopWithToolUI = Instantiate(Resources.Load("UI/ShopWithToolUI", typeof(GameObject))) as GameObject;
				objShopWithToolUI.name = "ShopWithToolUI";
				objShopWithToolUI.transform.parent = this.transform;
			}
			objShopWithToolUI.SetActiveRecursively(true);
		}
		else
		{
			if (objShopWithToolUI == null)
			{
				// Adopts an existing ShopWithToolUI the same way as the dollar shop, but no
				// refresh call follows.
				objShopWithToolUI = ShopWithToolUI.instance.gameObject;
			}
			objShopWithToolUI.SetActiveRecursively(true);
		}
		DynamicLoadUI.euCurShowOffTimeUI = EuEnableUI.enum_ui_shop_tool;
	}
	
	public void InactiveShopWithToolUI()
	{
		if (objShopWithToolUI != null)
		{
			objShopWithToolUI.SetActiveRecursively(false);
			DestroyShopWithToolUI();
		}
	}
	
	public void DestroyShopWithToolUI()
	{
		Destroy(objShopWithToolUI);
		objShopWithToolUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion
	
	#region Level UI
	public void ActiveLevelUI()
	{
		if (objLevelUI == null)
		{
			objLevelUI = Instantiate(Resources.Load("UI/LevelUI", typeof(GameObject))) as GameObject;
			objLevelUI.name = "LevelUI";
			objLevelUI.transform.parent = this.transform;
		}
		DynamicLoadUI.euCurShowOffTimeUI = EuEnableUI.enum_ui_level;
		objLevelUI.SetActiveRecursively(true);
	}
	
	public void InactiveLevelUI()
	{
		if (objLevelUI != null)
		{
			objLevelUI.SetActiveRecursively(false);
			DestroyLevelUI ();
		}
	}
	
	public void DestroyLevelUI()
	{
		Destroy(objLevelUI);
		objLevelUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region Level Info UI
	public void ActiveLevelInfoUI()
	{
		if (objLevelInfoUI == null)
		{
			objLevelInfoUI = Instantiate(Resources.Load("UI/LevelInfomationUI", typeof(GameObject))) as GameObject;
			objLevelInfoUI.name = "LevelInfomationUI";
			objLevelInfoUI.transform.parent = this.transform;
		}
		DynamicLoadUI.euCurShowOffTimeUI = EuEnableUI.enum_ui_level_info;
		objLevelInfoUI.SetActiveRecursively(true);
	}
	
	public void InactiveLevelInfoUI()
	{
		if (objLevelInfoUI != null)
		{
			objLevelInfoUI.SetActiveRecursively(false);
			DestroyLevelInfoUI();
		}
	}
	
	public void DestroyLevelInfoUI()
	{
		Destroy(objLevelInfoUI);
		objLevelInfoUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region Horse Hand List UI
	public void ActiveHorseSelectUI()
	{
		if (objHorseSelectUI == null)
		{
			objHorseSelectUI = Instantiate(Resources.Load("UI/HorseSelectUI", typeof(GameObject))) as GameObject;
			objHorseSelectUI.name = "HorseSelectUI";
			objHorseSelectUI.transform.parent = this.transform;
		}
		DynamicLoadUI.euCurShowOffTimeUI = EuEnableUI.enum_ui_horse_select;
		objHorseSelectUI.SetActiveRecursively(true);
	}
	
	public void InactiveHorseSelectUI()
	{
		if (objHorseSelectUI != null)
		{
			objHorseSelectUI.SetActiveRecursively(false);
			DestroyHorseSelectUI();
		}
	}
	
	public void DestroyHorseSelectUI()
	{
		Destroy(objHorseSelectUI);
		objHorseSelectUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region Blackground UI
	public void ActiveBlackgroundUI()
	{
		// Adopts an existing ShiftUiWithBackground object in the same way. The background is only
		// ever hidden here, never destroyed, so the field keeps it for reuse.
		if (ShiftUiWithBackground.instance == null)
		{
			if (objBlackgroundUI == null)
			{
				objBlackgroundUI = Instantiate(Resources.Load("UI/BlackgroundUI", typeof(GameObject))) as GameObject;
				objBlackgroundUI.name = "BlackgroundUI";
				objBlackgroundUI.transform.parent = this.transform;
			}
			objBlackgroundUI.SetActiveRecursively(true);
		}
		else
		{
			if (objBlackgroundUI == null)
			{
				objBlackgroundUI = ShiftUiWithBackground.instance.gameObject;
			}
			objBlackgroundUI.SetActiveRecursively(true);
		}
	}
	
	public void InactiveBlackgroundUI()
	{
		if (objBlackgroundUI != null)
		{
			objBlackgroundUI.SetActiveRecursively(false);
		}
	}
	#endregion

	#region Tutorial Equi Upgrade
	public void ActiveTutorialEquipUpUI()
	{
		if (objTutorialEquipUpUI == null)
		{
			objTutorialEquipUpUI = Instantiate(Resources.Load("UI/TutorialEquiUp", typeof(GameObject))) as GameObject;
			objTutorialEquipUpUI.name = "TutorialEquiUp";
			objTutorialEquipUpUI.transform.parent = this.transform;
		}

		objTutorialEquipUpUI.SetActiveRecursively(true);
	}

	public void InactiveTutorialEquipUpUI()
	{
		if (objTutorialEquipUpUI != null)
		{
			objTutorialEquipUpUI.SetActiveRecursively(false);
			DestroyTutorialEquipUpUI();
		}
	}

	public void DestroyTutorialEquipUpUI()
	{
		// Destroyed only on small phones. On other devices the hidden panel stays in the field and
		// the next ActiveTutorialEquipUpUI reactivates it.
		if (bSmallPhone)
		{
			Destroy(objTutorialEquipUpUI);
			objTutorialEquipUpUI = null;
			Resources.UnloadUnusedAssets();
		}
	}
	#endregion

	#region Daily Task UI
	public void ActiveDailyTaskUI()
	{
		if (objDailyTaskUI == null)
		{
			objDailyTaskUI = Instantiate(Resources.Load("UI/DailyTaskUI", typeof(GameObject))) as GameObject;
			objDailyTaskUI.name = "DailyTaskUI";
			objDailyTaskUI.transform.parent = this.transform;
		}
		DynamicLoadUI.euCurShowOffTimeUI = EuEnableUI.enum_ui_dailytask;
		objDailyTaskUI.SetActiveRecursively(true);
		// Opening the daily task screen removes its wake badge; the badge is destroyed, not just
		// hidden.
		this.InactiveDailyTaskWakeUI();
	}

	public void InactiveDailyTaskUI()
	{
		if (objDailyTaskUI != null)
		{
			objDailyTaskUI.SetActiveRecursively(false);
			DestroyDailyTaskUI();
			this.InactiveDailyTaskWakeUI();
		}
	}
	
	public void DestroyDailyTaskUI()
	{
		Destroy(objDailyTaskUI);
		objDailyTaskUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region Daily Task Wake UI
	public void ActiveDailyTaskWakeUI()
	{
		if (objDailyTaskWakeUI == null)
		{
			// Uses the same prefab as the more-games awake panel but its own field and name, so
			// both can exist at once.
			objDailyTaskWakeUI = Instantiate(Resources.Load("UI/moregamesFirstAwake", typeof(GameObject))) as GameObject;
			objDailyTaskWakeUI.name = "DailyTaskWakeUI";
			// Position is set before parenting; because assigning transform.parent keeps world
			// position, this point stays the badge's world location.
			objDailyTaskWakeUI.transform.position = new Vector3 (0.97f, 0.88f, 2.5f);
			objDailyTaskWakeUI.transform.parent = this.transform;
		}
		objDailyTaskWakeUI.SetActiveRecursively(true);
	}

	public void InactiveDailyTaskWakeUI()
	{
		if (objDailyTaskWakeUI != null)
		{
			objDailyTaskWakeUI.SetActiveRecursively(false);
			DestroyDailyTaskWakeUI();
		}
	}
	
	public void DestroyDailyTaskWakeUI()
	{
		Destroy(objDailyTaskWakeUI);
		objDailyTaskWakeUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region OffTime UI
	public void ActiveOfferTimeUI()
	{
		// Two guards return early: nothing is shown once the third horse is unlocked, or when
		// offer time is switched off. In either case the shared flag is left unchanged.
		if(CFileData.bUnlockThirdHorse)
			return;
		
		if(!CFileData.bShowOfferTime)
		{
			return;
		}

		if (objOfferTimeUI == null)
		{
			objOfferTimeUI = Instantiate(Resources.Load("UI/OfferTimeUI", typeof(GameObject))) as GameObject;
			objOfferTimeUI.name = "OfferTimeUI";
			objOfferTimeUI.transform.parent = this.transform;
		}

		DynamicLoadUI.bShowOffertimeUI = true;
		objOfferTimeUI.SetActiveRecursively(true);
	}

	public void InactiveOfferTimeUI()
	{
		if (objOfferTimeUI != null)
		{
			// The flag is cleared only when the panel exists; calling this with no panel leaves it
			// as it was.
			DynamicLoadUI.bShowOffertimeUI = false;
			objOfferTimeUI.SetActiveRecursively(false);
			DestroyOfferTimeUI();
		}
	}
	
	public void DestroyOfferTimeUI()
	{
		// As with the tutorial panel, the offer panel is freed only on small phones and is
		// otherwise kept for reuse.
		if (bSmallPhone)
		{
			Destroy(objOfferTimeUI);
			objOfferTimeUI = null;
			Resources.UnloadUnusedAssets();
		}
	}

	/// <summary>
	/// Level-screen variant with the same two guards, but its Destroy method frees it on every
	/// device.
	/// </summary>
	public void ActiveLevelOfferTimeUI()
	{
		if(CFileData.bUnlockThirdHorse)
			return;
		
		if(!CFileData.bShowOfferTime)
		{
			return;
		}
		
		if (objLevelOfferTimeUI == null)
		{
			objLevelOfferTimeUI = Instantiate(Resources.Load("UI/LevelOfferTimeUI", typeof(GameObject))) as GameObject;
			objLevelOfferTimeUI.name = "LevelOfferTimeUI";
			objLevelOfferTimeUI.transform.parent = this.transform;
		}
		
		DynamicLoadUI.bShowOffertimeUI = true;
		objLevelOfferTimeUI.SetActiveRecursively(true);
	}
	
	public void InactiveLevelOfferTimeUI()
	{
		if (objLevelOfferTimeUI != null)
		{
			DynamicLoadUI.bShowOffertimeUI = false;
			objLevelOfferTimeUI.SetActiveRecursively(false);
			DestroyLevelOfferTimeUI();
		}
	}
	
	public void DestroyLevelOfferTimeUI()
	{
		Destroy(objLevelOfferTimeUI);
		objLevelOfferTimeUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region Title UI
	public void ActiveTitleUI()
	{
		if (objTitleUI == null)
		{
			objTitleUI = Instantiate(Resources.Load("UI/TitleUI", typeof(GameObject))) as GameObject;
			objTitleUI.name = "TitleUI";
			objTitleUI.transform.parent = this.transform;
		}
		objTitleUI.SetActiveRecursively(true);
	}
	
	public void InactiveTitleUI()
	{
		// The title panel is never destroyed here; hiding keeps it for the next show.
		if (objTitleUI != null)
		{
			objTitleUI.SetActiveRecursively(false);
		}
	}
	#endregion
	#region Credits UI
	public void ActiveCreditsUI()
	{
		if (objCreditsUI == null)
		{
			objCreditsUI = Instantiate(Resources.Load("UI/CreditsUI", typeof(GameObject))) as GameObject;
			objCreditsUI.name = "CreditsUI";
			objCreditsUI.transform.parent = this.transform;
		}
		objCreditsUI.SetActiveRecursively(true);
	}
	
	public void InactiveCreditsUI()
	{
		if (objCreditsUI != null)
		{
			objCreditsUI.SetActiveRecursively(false);
			DestroyCreditsUI();
		}
	}
	
	public void DestroyCreditsUI()
	{
		// Freed only on small phones; elsewhere the credits panel stays hidden in the field.
		if (bSmallPhone)
		{
			Destroy(objCreditsUI);
			objCreditsUI = null;
			Resources.UnloadUnusedAssets();
		}
	}
	#endregion

	#region Step Reward UI
	public void ActiveStepRewardUI()
	{
		// On small phones the step reward panel is never created, and the field keeps whatever
		// value it had.
		if (bSmallPhone)
		{
			return;
		}
		if (objStepRewardUI == null)
		{
			objStepRewardUI = Instantiate(Resources.Load("UI/StepReward", typeof(GameObject))) as GameObject;
			objStepRewardUI.name = "StepReward";
			objStepRewardUI.transform.parent = this.transform;
		}
		objStepRewardUI.SetActiveRecursively(true);
	}
	
	public void InactiveStepRewardUI()
	{
		if (objStepRewardUI != null)
		{
			objStepRewardUI.SetActiveRecursively(false);
		}
	}
	#endregion

	#region Center UI
	public void ActiveCenterUI()
	{
		if (objCenterUI == null)
		{
			objCenterUI = Instantiate(Resources.Load("UI/CenterUI", typeof(GameObject))) as GameObject;
			objCenterUI.name = "CenterUI";
			objCenterUI.transform.parent = this.transform;
		}
		objCenterUI.SetActiveRecursively(true);
	}

	public void InactiveCenterUI()
	{
		if (objCenterUI != null)
		{
			objCenterUI.SetActiveRecursively(false);
			DestroyCenterUI();
		}
	}

	public void DestroyCenterUI()
	{
		Destroy(objCenterUI);
		objCenterUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region Daily Login UI
	public void ActiveDailyLoginUI()
	{
		Debug.Log ("jdoe-Dynamic-ActiveDailyLoginUI");
		if (objDailyLoginUI == null)
		{
			objDailyLoginUI = Instantiate(Resources.Load("UI/DailyLoginUI", typeof(GameObject))) as GameObject;
			objDailyLoginUI.name = "DailyLoginUI";
			objDailyLoginUI.transform.parent = this.transform;
		}
		objDailyLoginUI.SetActiveRecursively(true);
	}
	
	public void InactiveDailyLoginUI()
	{
		Debug.Log ("jdoe-Dynamic-InactiveDailyLoginUI");
		if (objDailyLoginUI != null)
		{
			objDailyLoginUI.SetActiveRecursively(false);
			DestroyDailyLoginUI();
		}
	}
	
	public void DestroyDailyLoginUI()
	{
		Destroy(objDailyLoginUI);
		objDailyLoginUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region Exit UI
	public void ActiveExitUI()
	{
		// A new instance is not activated explicitly; it appears in the active state saved in the
		// prefab. Because InactiveExitUI always destroys the panel, the else branch runs only when
		// Active is called again before Inactive.
		if (objExitUI == null)
		{
			objExitUI = Instantiate(Resources.Load("UI/ExitUI", typeof(GameObject))) as GameObject;
			objExitUI.name = "ExitUI";
			objExitUI.transform.parent = this.transform;
		}
		else
		{
			objExitUI.SetActiveRecursively(true);
		}
	}
	
	public void InactiveExitUI()
	{
		if (objExitUI != null)
		{
			objExitUI.SetActiveRecursively(false);
			DestroyExitUI();
		}
	}

	/// <summary>
	/// Private; reached only through InactiveExitUI.
	/// </summary>
	private void DestroyExitUI()
	{
		Destroy(objExitUI);
		objExitUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region first won Reward UI
	public void ActiveFirstWonRewardUI()
	{
		// Same pattern as the exit panel: a fresh instance relies on the prefab's own active
		// state, and only a repeated call reactivates it.
		if (objFirstWonRewardUI == null)
		{
			objFirstWonRewardUI = Instantiate(Resources.Load("UI/FirstWonRewardUI", typeof(GameObject))) as GameObject;
			objFirstWonRewardUI.name = "FirstWonRewardUI";
			objFirstWonRewardUI.transform.parent = this.transform;
		}
		else
		{
			objFirstWonRewardUI.SetActiveRecursively(true);
		}
	}
	
	public void InactiveFirstWonRewardUI()
	{
		if (objFirstWonRewardUI != null)
		{
			objFirstWonRewardUI.SetActiveRecursively(false);
			DestroyFirstWonRewardUI();
		}
	}
	
	private void DestroyFirstWonRewardUI()
	{
		Destroy(objFirstWonRewardUI);
		objFirstWonRewardUI = null;
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region video watcher Reward UI
	public void ActiveVideoRewardUI()
	{
		if (objVideoADUI == null)
		{
			objVideoADUI = Instantiate(Resources.Load("UI/VideoRewardUI", typeof(GameObject))) as GameObject;
			objVideoADUI.name = "VideoRewardUI";
			objVideoADUI.transform.parent = this.transform;
		}
		else
		{
			objVideoADUI.SetActiveRecursively(true);
		}
		// The flag is set while the panel shows, whether it was new or reused, so the shops and the
		// horse screen under it hold their input; hiding clears it.
		DynamicLoadUI.bShowVideoADUI = true;
	}
	
	public void InactiveVideoRewardUI()
	{
		if (objVideoADUI != null)
		{
			objVideoADUI.SetActiveRecursively(false);
			DestroyVideoRewardUI();
			// Cleared only when a panel existed; with no panel, the flag keeps its value.
			DynamicLoadUI.bShowVideoADUI = false;
		}
	}
	
	private void DestroyVideoRewardUI()
	{
		Destroy(objVideoADUI);
		objVideoADUI = null;
	}
	#endregion
}
