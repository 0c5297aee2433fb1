using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the upgrades sold in the upgrade menu. Subclasses add their actions to the drone in
/// LoadComponent.
/// </summary>
public class UpgradeBase : MonoBehaviour
{
    public STATIC.UPGRADE_TYPE upgradeType;
    public TXT.KEY localizedTitleKey;
    public TXT.KEY localizedDescriptionKey;
    public int itemCost;
    public Sprite iconImage;
    public bool equipped;
    public List<ActionBase> actionList = new List<ActionBase>();

    private void Start()
    {
        CheckEquipped();
    }

    /// <summary>
    /// Reads the saved flag stored under the upgrade type's name; an equipped upgrade is loaded.
    /// </summary>
    public virtual void CheckEquipped()
    {
        equipped = PlayerPrefs.GetInt(upgradeType.ToString()) == 1;

        if (equipped)
        {
            LoadComponent();
        }
    }

    public virtual void EquipUpgrade()
    {
        equipped = true;
        PlayerPrefs.SetInt(upgradeType.ToString(), 1);
        LoadComponent();
    }

    public virtual void LoadComponent()
    {

    }

    public virtual void UnloadComponent()
    {
        for (int i = 0; i < actionList.Count; i++)
        {
            actionList[i].UnloadAction();
        }
        actionList.Clear();
        Drone.instance.upgradesList.Remove(this);
    }
}
