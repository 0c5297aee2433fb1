/*
 * When loaded, adds itself to the drone's upgradesList, attaches a HeartAction to the drone's
 * GameObject, stores it in actionList and loads it, turning the extra life on. Without a drone
 * instance it logs an error.
 */
using UnityEngine;

public class HeartUpgrade : UpgradeBase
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
            HeartAction action = Drone.instance.gameObject.AddComponent<HeartAction>();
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
