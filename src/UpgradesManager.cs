using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The upgrade menu: one button for each upgrade, moved from the buttons pool to the content list
/// while the menu shows.
/// </summary>
public class UpgradesManager : MonoBehaviour
{
    public static UpgradesManager instance;

    public delegate void OnShowMainMenu();
    public static event OnShowMainMenu onShowMainMenu;

    public GameObject groupGO;
    public GameObject contentListGO;
    public GameObject upgradeButtonsPool;
    public List<UpgradeBase> upgradesList;
    public List<UpgradeButton> upgradeButtons;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// SetUpgrade runs before each button is activated, as its OnEnable needs it.
    /// </summary>
    public void Show()
    {
        groupGO.SetActive(true);

        for (int i = 0; i < upgradesList.Count; i++)
        {
            upgradeButtons[i].SetUpgrade(upgradesList[i]);
            upgradeButtons[i].gameObject.SetActive(true);
        }
    }

    public void ShowMainMenu()
    {
        SoundsManager.instance.PlayMenuButtonSound();

        for (int i = 0; i < upgradeButtons.Count; i++)
        {
            upgradeButtons[i].ResetButton();
        }
        groupGO.SetActive(false);
        MainMenuManager.instance.Show();

        if (onShowMainMenu != null)
        {
            onShowMainMenu();
        }
    }
}
