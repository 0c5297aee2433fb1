using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's drone. The upgrade actions are added to its GameObject.
/// </summary>
public class Drone : MonoBehaviour
{
    public static Drone instance;

    public delegate void OnDroneExplode();
    public static event OnDroneExplode onDroneExplode;

    public List<UpgradeBase> upgradesList = new List<UpgradeBase>();
    public int diamondUpgrade;
    public bool hasMagnetUpgrade;
    public GameObject extraLifeGO;

    void Awake()
    {
        instance = this;
    }

    public void ExtraLifeActive(bool value)
    {
        extraLifeGO.SetActive(value);
    }

    /// <summary>
    /// A hit: an extra life absorbs it, else the drone explodes and is hidden until
    /// GameStateManager restores it.
    /// </summary>
    public void Explode()
    {
        HeartAction heartAction = GetComponent<HeartAction>();
        if (heartAction != null && heartAction.HasExtraLife())
        {
            return;
        }

        print("Drone::Explode");
        PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.PLAYER_EXPLOTION, transform.position);
        gameObject.SetActive(false);

        if (onDroneExplode != null)
        {
            onDroneExplode();
        }
    }
}
