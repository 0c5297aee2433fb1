/*
 * Its presence on the drone makes SpawnerManager spawn one extra flare and one extra nuke.
 */
using UnityEngine;

public class SpadeAction : ActionBase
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
