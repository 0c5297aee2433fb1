using EZObjectPools;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    public static PoolManager instance;

    EZObjectPool tinyExplotionsPool;
    EZObjectPool playerExplotionsPool;
    EZObjectPool turretBulletPool;
    EZObjectPool missilesPool;
    EZObjectPool bigMissilesPool;
    EZObjectPool pointsPool;
    EZObjectPool boostsPool;
    EZObjectPool shieldsPool;
    EZObjectPool flaresPool;
    EZObjectPool flaresTargetPool;
    EZObjectPool nukePool;
    EZObjectPool turretPool;
    EZObjectPool minePool;
    EZObjectPool timeStopPool;
    EZObjectPool lineParticlePool;

    public GameObject tinyExplotionsGO;
    public GameObject playerExplotionsGO;
    public GameObject turretBulletGO;
    public GameObject missileGO;
    public GameObject bigMissileGO;
    public GameObject pointGO;
    public GameObject boostGO;
    public GameObject shieldGO;
    public GameObject flareGO;
    public GameObject flareTargetGO;
    public GameObject nukeGO;
    public GameObject turretGO;
    public GameObject mineGO;
    public GameObject timeStopGO;
    public GameObject lineParticleGO;

    string poolString = "Pool";

    void Awake()
    {
        instance = this;
        Initialize();
    }

    void OnEnable()
    {
        GameStateManager.onClearScene += ClearAllItems;
    }

    void OnDisable()
    {
        GameStateManager.onClearScene -= ClearAllItems;
    }

    void ClearAllItems()
    {
        for (int i = 0; i < lineParticlePool.ObjectList.Count; i++)
        {
            lineParticlePool.ObjectList[i].SetActive(false);
        }
    }

    void Initialize()
    {
        tinyExplotionsPool = EZObjectPool.CreateObjectPool(tinyExplotionsGO, tinyExplotionsGO.gameObject.name + poolString,6, true, true, false);
        playerExplotionsPool = EZObjectPool.CreateObjectPool(playerExplotionsGO, playerExplotionsGO.gameObject.name + poolString, 1, true, true, false);
        turretBulletPool = EZObjectPool.CreateObjectPool(turretBulletGO, turretBulletGO.gameObject.name + poolString, 15, true, true, false);
        missilesPool = EZObjectPool.CreateObjectPool(missileGO, missileGO.gameObject.name, 6, true, true, false);
        bigMissilesPool = EZObjectPool.CreateObjectPool(bigMissileGO, bigMissileGO.gameObject.name, 6, true, true, false);
        pointsPool = EZObjectPool.CreateObjectPool(pointGO, pointGO.gameObject.name, 5, true, true, false);
        boostsPool = EZObjectPool.CreateObjectPool(boostGO, boostGO.gameObject.name, 1, true, true, false);
        shieldsPool = EZObjectPool.CreateObjectPool(shieldGO, shieldGO.gameObject.name, 1, true, true, false);
        flaresPool = EZObjectPool.CreateObjectPool(flareGO, flareGO.gameObject.name, 1, true, true, false);
        flaresTargetPool = EZObjectPool.CreateObjectPool(flareTargetGO, flareTargetGO.gameObject.name, 1, true, true, false);
        nukePool = EZObjectPool.CreateObjectPool(nukeGO, nukeGO.gameObject.name, 1, true, true, false);
        turretPool = EZObjectPool.CreateObjectPool(turretGO, turretGO.gameObject.name, 5, true, true, false);
        minePool = EZObjectPool.CreateObjectPool(mineGO, mineGO.gameObject.name, 18, true, true, false);
        timeStopPool = EZObjectPool.CreateObjectPool(timeStopGO, timeStopGO.gameObject.name, 2, true, true, false);
        lineParticlePool = EZObjectPool.CreateObjectPool(lineParticleGO, lineParticleGO.gameObject.name, 100, true, true, false);
    }

    public GameObject GetGameObjectType(STATIC.POOL_GO_TYPE goType, Vector3 pos)
    {
        print("PoolManager::GetGameObjectType: STATIC.POOL_GO_TYPE : " + goType.ToString());
        
        GameObject nextObject = null;

		switch (goType) 
		{
            case STATIC.POOL_GO_TYPE.NONE:
                break;
            case STATIC.POOL_GO_TYPE.TINY_EXPLOTION:
                tinyExplotionsPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
		        break;
            case STATIC.POOL_GO_TYPE.PLAYER_EXPLOTION:
                playerExplotionsPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
		        break;
            case STATIC.POOL_GO_TYPE.TURRET_BULLET:
                turretBulletPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
		        break;
            case STATIC.POOL_GO_TYPE.POINT:
                pointsPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
		        break;
            case STATIC.POOL_GO_TYPE.MISSILE:
                missilesPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
            case STATIC.POOL_GO_TYPE.BIG_MISSILE:
                bigMissilesPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
            case STATIC.POOL_GO_TYPE.BOOST:
                boostsPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
            case STATIC.POOL_GO_TYPE.SHIELD:
                shieldsPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
            case STATIC.POOL_GO_TYPE.FLARE:
                flaresPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
            case STATIC.POOL_GO_TYPE.FLARE_TARGET:
                flaresTargetPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
            case STATIC.POOL_GO_TYPE.NUKE:
                nukePool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
            case STATIC.POOL_GO_TYPE.TURRET:
                turretPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
            case STATIC.POOL_GO_TYPE.MINE:
                minePool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
            case STATIC.POOL_GO_TYPE.TIME_STOP:
                timeStopPool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
            case STATIC.POOL_GO_TYPE.LINE_PARTICLE:
                lineParticlePool.TryGetNextObject(pos, Quaternion.identity, out nextObject);
                break;
		}		
		
		return nextObject;
    }
}
