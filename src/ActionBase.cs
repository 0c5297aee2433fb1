using UnityEngine;

/// <summary>
/// Base for upgrade effects added to the drone. Subclasses apply the effect in LoadAction and
/// revert it in UnloadAction.
/// </summary>
public class ActionBase : MonoBehaviour
{
    //Start
    protected virtual void Start()
    {

    }

    //Update
    protected virtual void Update()
    {

    }

    //Load Action
    public virtual void LoadAction()
    {

    }

    //Unload Action
    public virtual void UnloadAction()
    {

    }
}
