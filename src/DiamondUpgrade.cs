/*
 * When loaded, adds itself to the drone's upgradesList, attaches a DiamondAction to the drone's
 * GameObject, keeps it in actionList and loads it, which sets diamondUpgrade. Without a drone
 * instance only an error is logged.
 */
using UnityEngine;

public class DiamondUpgrade : UpgradeBase
{
    public override void CheckEquipped()
    {
        base.CheckEquipped();
    }

    public override void EquipUpgrade()
    {
        base.EquipUpgrade();
    }

    public override void LoadComponent()
    {
        base.LoadComponent();
        if (Drone.instance != null)
        {
            Drone.instance.upgradesList.Add(this);
            DiamondAction action = Drone.instance.gameObject.AddComponent<DiamondAction>();
            actionList.Add(action);
            action.LoadAction();
        }
        else
        {
            Debug.LogError("Upgrade: No Drone instance.");
        }

    }

    public override void UnloadComponent()
    {
        base.UnloadComponent();
    }
}
