/*
 * Shows and hides the store panel; ShowMainMenu plays the menu button sound, hides the store, then
 * shows the main menu.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
    public static StoreManager instance;

    public GameObject storeGroupGO;

    private void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        storeGroupGO.SetActive(true);
    }

    public void Hide()
    {
        storeGroupGO.SetActive(false);
    }

    public void ShowMainMenu()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        this.Hide();
        MainMenuManager.instance.Show();
    }
}
