/*
 * Its presence on the drone makes SpawnerManager spawn one extra shield and one extra time stop.
 */
using UnityEngine;

public class ClubAction : ActionBase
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
