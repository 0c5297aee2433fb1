using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu: the selected drone's info, the store view and the way to the upgrade menu.
/// </summary>
public class MainMenuManager : MonoBehaviour
{
    public static MainMenuManager instance;

    public delegate void OnShowUpgradeMenu();
    public static event OnShowUpgradeMenu onShowUpgradeMenu;

    public GameObject groupGO;
    public GameObject storeGroupGO;
    public Text droneNameText;
    public Text dronePriceText;
    public Button upgradesButton;

    void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        groupGO.SetActive(true);
    }

    public void SwitchToStorePhase(bool value)
    {
        storeGroupGO.SetActive(value);
    }

    /// <summary>
    /// Shows the selected drone's name, and its price while it is locked.
    /// </summary>
    public void UpdateItemInfo()
    {
        DroneData drone = ShopHandler.instance.selectedDrone;
        droneNameText.text = drone.droneNameUI;
        dronePriceText.text = drone.unlocked ? string.Empty : drone.price.ToString();
    }

    public void CanAccessUpgradeMenu(bool value)
    {
        upgradesButton.interactable = value;
    }

    public void ShowUpgradeMenu()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        groupGO.SetActive(false);
        UpgradesManager.instance.Show();

        if (onShowUpgradeMenu != null)
        {
            onShowUpgradeMenu();
        }
    }
}
