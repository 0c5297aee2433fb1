/*
 * Sets the drone's diamondUpgrade to 1 on load and back to 0 on unload, then removes this
 * component.
 */
using UnityEngine;

public class DiamondAction : ActionBase
{
    protected override void Start()
    {
        base.Start();
    }

    public override void LoadAction()
    {
        base.LoadAction();

        Drone.instance.diamondUpgrade = 1;
    }

    public override void UnloadAction()
    {
        base.UnloadAction();
        
        Drone.instance.diamondUpgrade = 0;

        Destroy(this);
    }
}
