using UnityEngine;
using UnityEngine.UI;

public class UpgradeButton : MonoBehaviour
{
    Transform myTransform;
    Button button;

    //Main Content
    public Text title;
    public Text description;
    public Text cost;
    public Image iconImage;

    UpgradeBase upgradeScript;
    bool isEquipped;
    public Text equippedText;

    public GameObject priceGroup;
    
    [SerializeField]
    ConfirmationPopup confirmationPopup;

    /// <summary>
    /// SetUpgrade must run before the button is first enabled, because myTransform is assigned only
    /// there.
    /// </summary>
    void OnEnable()
    {
        myTransform.SetParent(UpgradesManager.instance.contentListGO.transform);
    }

    /// <summary>
    /// Reset the button to its original state without any permanent modifications.
    /// </summary>
    public void ResetButton()
    {
        transform.SetParent(UpgradesManager.instance.upgradeButtonsPool.transform);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets a specific upgrade to this button allowing to upgrade from the store.
    /// </summary>
    /// <param name="upgradeScriptValue">Script of the upgrade to which it's gonna be set.</param>
    public void SetUpgrade(UpgradeBase upgradeScriptValue)
    {
        myTransform = transform;
        button = GetComponent<Button>();

        upgradeScript = upgradeScriptValue;
        isEquipped = upgradeScript.equipped;        

        // Main Content setup
        priceGroup.SetActive(!isEquipped);
        button.interactable = !isEquipped;
        title.text = LOCALIZED.TEXT(upgradeScript.localizedTitleKey);
        description.text = LOCALIZED.TEXT(upgradeScript.localizedDescriptionKey);
        cost.text = upgradeScript.itemCost.ToString();
        iconImage.sprite = upgradeScript.iconImage;
        equippedText.text = isEquipped ? LOCALIZED.TEXT(TXT.KEY.TXT_EQUIPPED) : string.Empty;
    }

    
    /// <summary>
    /// Event to be raised when the button gets selected.
    /// </summary>
    public void OnUpgradeSelected()
    {
        // A cost exactly equal to the balance is allowed.
        if (ScoreHandler.instance.specialPoints >= upgradeScript.itemCost) {
            confirmationPopup.button = this;
            confirmationPopup.ShowPopup();            
        } else {
            SoundsManager.instance.PlayErrorSound();
            PopupManager.instance.GeneratePopup(LOCALIZED.TEXT(TXT.KEY.TXT_NOT_ENOUGH), LOCALIZED.TEXT(TXT.KEY.TXT_NOT_ENOUGH_MONEY, false));
        }
    }

    /// <summary>
    /// The balance is not checked again here; this relies on OnUpgradeSelected having checked it.
    /// The final SetUpgrade re-reads equipped so the button shows the new state.
    /// </summary>
    public void OnConfirmUpgradePurchase()
    {
        Firebase.Analytics.FirebaseAnalytics.LogEvent("Buy", "Upgrade", upgradeScript.upgradeType.ToString());

        ScoreHandler.instance.RemoveSpecialPoints(upgradeScript.itemCost);
        SoundsManager.instance.PlayDoneSound();

        //Equip the item
        upgradeScript.EquipUpgrade();

        //Set-up
        SetUpgrade(upgradeScript);
    }
}
