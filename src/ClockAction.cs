/*
 * Attached to the drone by ClockUpgrade; LoadAction adds nothing to the base, and UnloadAction
 * destroys only this component.
 */
using UnityEngine;

public class ClockAction : ActionBase
{
    protected override void Start()
    {
        base.Start();
    }

    public override void LoadAction()
    {
        base.LoadAction();
    }

    public override void UnloadAction()
    {
        base.UnloadAction();

        Destroy(this);
    }
}
