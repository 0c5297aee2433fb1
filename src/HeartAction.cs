/*
 * Grants a single extra life: loading calls the drone's ExtraLifeActive with true, and each
 * HasExtraLife call spends one life and calls it with false.
 */
using UnityEngine;

public class HeartAction : ActionBase
{

    int extraLife = 1;

    protected override void Start()
    {
        base.Start();
    }
    /// <summary>
    /// Returns True if paddle has another life.
    /// </summary>
    /// <returns></returns>
    public bool HasExtraLife()
    {
        extraLife--;

        Drone.instance.ExtraLifeActive(false);

        // First call: extraLife goes from 1 to 0 and true is returned; every later call goes
        // negative and returns false.
        if (extraLife >= 0) return true;
        return false;
    }

    public override void LoadAction()
    {
        base.LoadAction();
        Drone.instance.ExtraLifeActive(true);
    }

    public override void UnloadAction()
    {
        base.UnloadAction();
        Drone.instance.ExtraLifeActive(false);

        Destroy(this);
    }
}
