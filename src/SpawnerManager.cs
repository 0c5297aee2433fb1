/*
 * Spawns pooled pickups and hazards around the drone during a game. A game start polls until the
 * gameplay tutorial is complete, then launches five parallel coroutines: two initial points,
 * powerups staged on the package counter, random missiles, delayed mines and turrets. A scene
 * clear stops all of them. jammerActiveDelay, written by JammerAction, lengthens missile waits,
 * and ActivateDeathMode adds a fixed-rate missile stream on top.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;

public class SpawnerManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; JammerAction and other scripts reach the spawner through it.
    /// </summary>
    public static SpawnerManager instance;

    private bool gameplayTutorialLoaded;

    /// <summary>
    /// Seconds added to both bounds of the missile wait; JammerAction sets it to 2 on load and back
    /// to 0 on unload.
    /// </summary>
    public int jammerActiveDelay;

    /// <summary>
    /// Missile wait bounds in seconds; the integer Random.Range excludes its upper bound, so with
    /// no jammer the wait is 4 to 7 seconds.
    /// </summary>
    int minTime = 4;
    int maxTime = 8;

    void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means a disabled spawner reacts to
        // neither game event.
        GameStateManager.onStartGame += OnGameStarted;
        GameStateManager.onClearScene += OnClearScene;
    }

    private void OnDisable()
    {
        GameStateManager.onStartGame -= OnGameStarted;
        GameStateManager.onClearScene -= OnClearScene;
    }

    void OnClearScene()
    {
        // Stops the tutorial poll and every spawn loop on this component; the death-mode
        // InvokeRepeating is not a coroutine, so it keeps running until ActivateDeathMode(false).
        StopAllCoroutines();
    }

    void OnGameStarted()
    {
        // A second game start before a clear begins a second poll; whichever poll finishes first
        // calls InitialSpawnsCall, which stops the other.
        StartCoroutine(CheckGameplayTutorialCompleted());
    }

    IEnumerator CheckGameplayTutorialCompleted()
    {
        // Polls every 2 seconds; if the tutorial is already complete the body never runs and
        // spawning starts in the same frame as the game start.
        while (!Backend.instance.HasCompletedGameplayTutorial()) {
            if (!gameplayTutorialLoaded) {
                gameplayTutorialLoaded = true;
            }
            yield return new WaitForSeconds(2.0f);
        }

        StopCoroutine(CheckGameplayTutorialCompleted());
        InitialSpawnsCall();
    }

    void InitialSpawnsCall()
    {
        // Clears other coroutines on this component, such as a second tutorial poll or loops from
        // an earlier start, so only one set of spawn loops runs at a time.
        StopAllCoroutines();

        print("SpawnerManager::InitialSpawnsCall - Start all coroutines with a delay because ClearAllItems event might be runing while spawning at same time.");
        StartCoroutine(SpawnInitialPoints());        
        StartCoroutine(SpawnInitialPowerups());
        StartCoroutine(SpawnMissilesInRndTime());
        StartCoroutine(SpawnMines());
        StartCoroutine(SpawnTurrets());
    }

    IEnumerator SpawnTurrets()
    {
        // Two seconds in, five turrets are placed one per frame: two at medium distance from the
        // drone, then three at far distance.
        yield return new WaitForSeconds(2.0f);

        for (int a = 0; a < 2; a++) {
            PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.TURRET, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.MEDIUM, Drone.instance.gameObject));
            yield return new WaitForEndOfFrame();
        }

        for (int a = 0; a < 3; a++) {
            PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.TURRET, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.FAR, Drone.instance.gameObject));
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator SpawnMines()
    {
        // Mines wait 50 seconds, then 15 are placed one per frame in three rings of five: medium,
        // far and very far from the drone.
        yield return new WaitForSeconds(50.0f);

        for (int a = 0; a < 5; a++) {
            PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.MINE, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.MEDIUM, Drone.instance.gameObject));
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        for (int a = 0; a < 5; a++) {
            PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.MINE, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.FAR, Drone.instance.gameObject));
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();
        for (int a = 0; a < 5; a++) {
            PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.MINE, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.VERY_FAR, Drone.instance.gameObject));
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator SpawnInitialPoints()
    {
        yield return new WaitForSeconds(1.0f);
        PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.POINT, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.MEDIUM, Drone.instance.gameObject));
        yield return new WaitForEndOfFrame();
        PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.POINT, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.MEDIUM, Drone.instance.gameObject));
    }

    IEnumerator SpawnInitialPowerups()
    {
        yield return new WaitForSeconds(2.0f);

        // get upgrades values
        int spadeUpgradeEquipped = Drone.instance.gameObject.GetComponent<SpadeAction>() != null ? 1 : 0;
        // Each value is 1 if the matching action component is on the drone and 0 otherwise, read
        // once two seconds after spawning starts; with only the club action, the stages give 3
        // shields and later 2 time stops.
        int clubUpgradeEquipped = Drone.instance.gameObject.GetComponent<ClubAction>() != null ? 1 : 0;

        print("SpawnerManager::SpawnInitialPowerups: spadeUpgradeEquipped: " + spadeUpgradeEquipped + " - clubUpgradeEquipped: " + clubUpgradeEquipped);


        // spawn first WEAPON
        bool spawnedShieldGO = false;
        // Each stage spawns at most once because of its flag, and only if
        // currentScorePackagesNotDelivered still equals that stage's value; if the counter jumps
        // past it, say from 0 straight to 2, that stage's powerups are skipped.
        while (ScoreHandler.instance.currentScorePackagesNotDelivered == 0 && spawnedShieldGO == false) {
            int amountToSpawn = 2 + clubUpgradeEquipped;
            for (int a = 0; a < amountToSpawn; a++) {
                PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.SHIELD, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.MEDIUM, Drone.instance.gameObject));
            }
            spawnedShieldGO = true;
            yield return new WaitForSeconds(1.0f);
        }

        // wait until next package is delivered
        while (ScoreHandler.instance.currentScorePackagesNotDelivered == 0) {
            yield return new WaitForSeconds(1.0f);
        }
        
        // spawn second WEAPON
        bool spawnedBoostGO = false;
        while (ScoreHandler.instance.currentScorePackagesNotDelivered == 1 && spawnedBoostGO == false) {
            int amountToSpawn = 2;

            for (int a = 0; a < amountToSpawn; a++) {
                PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.BOOST, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.MEDIUM, Drone.instance.gameObject));
            }

            spawnedBoostGO = true;
            yield return new WaitForSeconds(1.0f);
        }

        // wait until next package is delivered
        while (ScoreHandler.instance.currentScorePackagesNotDelivered == 1) {
            yield return new WaitForSeconds(1.0f);
        }

        // spawn third WEAPON
        bool spawnedFlareGO = false;
        while (ScoreHandler.instance.currentScorePackagesNotDelivered == 2 && spawnedFlareGO == false) {
            int amountToSpawn = 2 + spadeUpgradeEquipped;
            for (int a = 0; a < amountToSpawn; a++) {
                PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.FLARE, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.MEDIUM, Drone.instance.gameObject));
            }
            spawnedFlareGO = true;
            yield return new WaitForSeconds(1.0f);
        }

        // wait until next package is delivered
        while (ScoreHandler.instance.currentScorePackagesNotDelivered == 2) {
            yield return new WaitForSeconds(1.0f);
        }

        // spawn 4th WEAPON
        bool spawnedNukeGO = false;
        while (ScoreHandler.instance.currentScorePackagesNotDelivered == 3 && spawnedNukeGO == false) {
            int amountToSpawn = 1 + spadeUpgradeEquipped;
            for (int a = 0; a < amountToSpawn; a++) {
                PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.NUKE, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.FAR, Drone.instance.gameObject));
            }
            spawnedNukeGO = true;
            yield return new WaitForSeconds(1.0f);
        }

        // wait until next package is delivered
        while (ScoreHandler.instance.currentScorePackagesNotDelivered == 3) {
            yield return new WaitForSeconds(1.0f);
        }

        // spawn 5th WEAPON
        bool spawnedTimeStopGO = false;
        while (ScoreHandler.instance.currentScorePackagesNotDelivered == 4 && spawnedTimeStopGO == false) {
            int amountToSpawn = 1 + clubUpgradeEquipped;
            for (int a = 0; a < amountToSpawn; a++) {
                PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.TIME_STOP, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.FAR, Drone.instance.gameObject));
            }
            spawnedTimeStopGO = true;
            yield return new WaitForSeconds(1.0f);
        }

        // wait until next package is delivered
        while (ScoreHandler.instance.currentScorePackagesNotDelivered == 4) {
            yield return new WaitForSeconds(1.0f);
        }
    }

    IEnumerator SpawnMissilesInRndTime()
    {
        // Loops until the coroutines are stopped; SpawnRndMissile itself skips spawning outside
        // gameplay or without a player.
        while (true) {

            // The bounds are reread every cycle, so a jammer change applies from the next wait;
            // with jammerActiveDelay 2, Range(6, 10) gives whole-second waits of 6 to 9.
            int rnd = Random.Range(minTime + jammerActiveDelay, maxTime + jammerActiveDelay);
            yield return new WaitForSeconds(rnd);
            SpawnRndMissile();
        }
    }

    public void ActivateDeathMode(bool value, float spawnMissilesEveryAmountOfSec)
    {
        if (value == true) {
            // Starts with no delay and repeats at the given period, and the string must match the
            // method name; calling with true twice runs two schedules, and CancelInvoke with the
            // name stops both.
            InvokeRepeating("SpawnMissilesDeathMode", 0, spawnMissilesEveryAmountOfSec);
        } else {
            CancelInvoke("SpawnMissilesDeathMode");
        }
    }

    void SpawnMissilesDeathMode()
    {
        SpawnRndMissile();
    }
    
    void SpawnRndMissile()
    {
        // Returns without spawning unless the state is GAMEPLAY and a Player instance exists.
        if (GameStateManager.instance.gameState != GameStateManager.GameState.GAMEPLAY || Player.instance == null) {
            return;
        }
        print("SpawnManager::SpawnItem");
        // Range(0, 10) yields 0 to 9, so 0–4 spawn a normal missile and 5–9 a big missile, each
        // half the time, at medium range.
        int rnd = Random.Range(0, 10);
        
        if (rnd < 5) {
            PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.MISSILE, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.MEDIUM, Drone.instance.gameObject));
        }
        else {
            PoolManager.instance.GetGameObjectType(STATIC.POOL_GO_TYPE.BIG_MISSILE, Backend.instance.GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO.MEDIUM, Drone.instance.gameObject));
        }
    }
}
