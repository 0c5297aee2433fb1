using UnityEngine;

public class SpadeUpgrade : UpgradeBase
{
    public override void CheckEquipped()
    {
        base.CheckEquipped();
    }

    public override void EquipUpgrade()
    {
        base.EquipUpgrade();
    }

    /// <summary>
    /// Registers this upgrade and adds a new SpadeAction. Each call adds another list entry and
    /// component.
    /// </summary>
    public override void LoadComponent()
    {
        base.LoadComponent();
        if (Drone.instance != null)
        {
            Drone.instance.upgradesList.Add(this);
            SpadeAction action = Drone.instance.gameObject.AddComponent<SpadeAction>();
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
