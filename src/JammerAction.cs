/*
 * Sets SpawnerManager's jammerActiveDelay to 2 on load, lengthening both missile wait bounds, and
 * resets it to 0 on unload.
 */
using UnityEngine;

public class JammerAction : ActionBase
{
    protected override void Start()
    {
        base.Start();
    }

    public override void LoadAction()
    {
        base.LoadAction();

        SpawnerManager.instance.jammerActiveDelay = 2;
    }

    public override void UnloadAction()
    {
        base.UnloadAction();

        SpawnerManager.instance.jammerActiveDelay = 0;

        Destroy(this);
    }
}
