/*
 * Keeps the shop's list of drones, restores from PlayerPrefs which drones are unlocked and which
 * was last used, and steps the selection back and forth through the list. Awake sets the static
 * instance and loads this state. Start then applies the chosen drone, which saves its index only
 * if the drone is unlocked, refreshes the main menu and raises onNewDronSelected. Buying marks the
 * selected drone unlocked, saves that flag and spends special points.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using STATIC;
using UnityEngine.SceneManagement;
using Firebase;
using Firebase.Analytics;
using Facebook.Unity;


public class ShopHandler : MonoBehaviour {
  
  public static ShopHandler instance;
	public delegate void OnNewDronSelected();
  
  public static event OnNewDronSelected onNewDronSelected;

  private Vector3 centerScreen;
  public List<DroneData> dronesDataList;

  [HideInInspector]
  public DroneData selectedDrone;
  public int firstDroneToStartIndex;
  /// <summary>
  /// A value of -1 means no index was saved, so GetStartDroneData falls back to
  /// firstDroneToStartIndex.
  /// </summary>
  private int currentDronIndex = -1;

  string shopCurrentItemIndexToUsePlayerPrefInt = "SHOP_ITEM_INDEX_TO_USE";

  void Awake () {
    instance = this;
    Initialize ();
  }

  void Initialize () {
    print("ShopHandler::Initialize");

    LoadUnlockedItemsFromSave ();
    selectedDrone = GetStartDroneData ();

    Input.multiTouchEnabled = false;

    centerScreen = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width / 2, Screen.height / 2, Camera.main.nearClipPlane));
    centerScreen.x = Camera.main.transform.localPosition.x + centerScreen.x;
  }

  DroneData GetStartDroneData () { 
    if ( PlayerPrefs.HasKey(shopCurrentItemIndexToUsePlayerPrefInt) ) { 
      // The stored index must still be inside dronesDataList, because it is used for the lookup
      // below without a range check.
      currentDronIndex = PlayerPrefs.GetInt(shopCurrentItemIndexToUsePlayerPrefInt);
    }
    print("current: "+currentDronIndex);
    
    if ( currentDronIndex != -1 ) { 
      return dronesDataList[currentDronIndex];
    }

    currentDronIndex = firstDroneToStartIndex;
    return dronesDataList[currentDronIndex];
  }

  public bool IsFirstItemHighlighted () {
    return (currentDronIndex == 0);
  }

  public bool IsLastItemHighlighted () {
    // With 5 drones, index 4 gives 4+1 == 5, so the last item counts as highlighted.
    return (currentDronIndex+1 == dronesDataList.Count);
  }

  void Start () {
    SetShopItemToUse(selectedDrone);
  }

	void LoadUnlockedItemsFromSave () {
    print("ShopHandler::LoadUnlockedItemsFromSave");

	 	for ( int i = 0; i < dronesDataList.Count; i++ ) {
       if ( dronesDataList[i].unlockedByDefault ) { 
         dronesDataList[i].unlocked = true;
       } else {
        // Each drone that is not unlocked by default has its flag saved under its droneType name
        // as 1 or 0, and a missing key leaves it locked.
        if ( PlayerPrefs.HasKey(dronesDataList[i].droneType.ToString()) ) {
  	 			dronesDataList[i].unlocked = PlayerPrefs.GetInt(dronesDataList[i].droneType.ToString()) == 1;
  	 		} else {
  	 			dronesDataList[i].unlocked = false;
  	 		}
       }
	 	}
	}

  public void SelectNextItem () { 
    print("ShopHandler::SelectNextItem");

    // Selection stops at the last drone and does not wrap around.
    if ( currentDronIndex+1 < dronesDataList.Count ) { 
      MainMenuManager.instance.SwitchToStorePhase (true);

      currentDronIndex ++;
      DroneData drone = dronesDataList[currentDronIndex];
      print("Selected plane: index "+currentDronIndex+" - type: "+drone.droneType);

      SetShopItemToUse(drone);
    }
  }
	
  public void SelectPreviousItem () {  
    print("ShopHandler::SelectPreviousItem");

    if ( currentDronIndex-1 >= 0 ) { 
      MainMenuManager.instance.SwitchToStorePhase (true);

      currentDronIndex --;
      DroneData drone = dronesDataList[currentDronIndex];
      print("Selected plane: index "+currentDronIndex+" - type: "+drone.droneType);

      SetShopItemToUse(drone);
    }
  }

  public void BuyDrone() { 
    print("ShopHandler::BuyDron");

    selectedDrone.unlocked = true;
    // The key is the same droneType name that LoadUnlockedItemsFromSave reads back on the next
    // start.
    PlayerPrefs.SetInt(selectedDrone.droneType.ToString (), selectedDrone.unlocked ? 1 : 0);

    FirebaseAnalytics.LogEvent("Buy", "Drone", selectedDrone.droneNameUI);
    ScoreHandler.instance.RemoveSpecialPoints(selectedDrone.price);
  }

  public void SetShopItemToUse(DroneData shopItem) {
    print("ShopHandler::SetShopItemToUse");

		selectedDrone = shopItem;
		// Only unlocked drones are remembered, so browsing onto a locked drone keeps the last
		// owned one as the saved start choice.
		if ( shopItem.unlocked ) {
			PlayerPrefs.SetInt (shopCurrentItemIndexToUsePlayerPrefInt, currentDronIndex);
		}
    
    MainMenuManager.instance.UpdateItemInfo();
    
		if ( onNewDronSelected != null ) {
			onNewDronSelected();
		}

    // The upgrade menu is offered only for an owned drone.
    MainMenuManager.instance.CanAccessUpgradeMenu(shopItem.unlocked);
	}

  /* ACTIVATION / DEACTIVATION */
	public void Activate() {
    // Enabling or disabling the ScrollHandler component turns shop scrolling on or off.
    ScrollHandler.instance.enabled = true;
	}
	public void Deactivate() {
		ScrollHandler.instance.enabled = false;
	} 
}
