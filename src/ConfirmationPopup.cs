using UnityEngine;

/// <summary>
/// Asks to confirm an upgrade's purchase for the button that opened it.
/// </summary>
public class ConfirmationPopup : MonoBehaviour
{
    public UpgradeButton button;

    public void ShowPopup()
    {
        gameObject.SetActive(true);
    }

    public void OnConfirmButtonClick()
    {
        gameObject.SetActive(false);
        button.OnConfirmUpgradePurchase();
    }
}
