/*
 * Sets the drone's hasMagnetUpgrade flag on load and clears it on unload, before destroying this
 * component.
 */
using UnityEngine;

public class MagnetAction : ActionBase
{
    protected override void Start()
    {
        base.Start();
    }

    public override void LoadAction()
    {
        base.LoadAction();

        Drone.instance.hasMagnetUpgrade = true;
    }

    public override void UnloadAction()
    {
        base.UnloadAction();
        Drone.instance.hasMagnetUpgrade = false;

        Destroy(this);
    }
}
