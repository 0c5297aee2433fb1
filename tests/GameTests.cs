/*
 * Drives the game through its singletons' public calls and moves game time on with Engine.Run,
 * which turns seconds into frames of Time.deltaTime (0.02 s, so Run(1) is 50 frames). Each frame
 * sends Start to new behaviours, then FixedUpdate, Update, coroutines, repeating invokes and
 * LateUpdate. Assertions read active states, component fields, PlayerPrefs and counts of logged
 * texts, such as the stub AudioSource's line for each sound. Restart is followed by one frame
 * wherever Start must run on the new objects, since the stub Engine sends Start only inside a
 * frame.
 */
using System;
using System.Linq;
using STATIC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the game does, through the host's scene and the engine's frames.
/// </summary>
public class GameTests : SceneTest
{
    /// <summary>
    /// Held in index order, so each bool array below reads page 0, 1 and 2.
    /// </summary>
    static readonly string[] pages = { "TutorialPage0", "TutorialPage1", "TutorialPage2" };

    [Fact]
    public void TutorialShowsOnePageAtATimeAndStartsTheGame()
    {
        TutorialManager.instance.Show(true);
        Assert.Equal(new[] { true, false, false }, pages.Select(Active));
        Assert.Equal(1, Count("SetCurrentScreen: Tutorial, Show"));
        // The arguments are page indexes: after going to 2 and back to 1, only the middle page is
        // active.
        TutorialManager.instance.OnNextButton(2);
        TutorialManager.instance.OnPreviousButton(1);
        Assert.Equal(new[] { false, true, false }, pages.Select(Active));
        // Index 3 is past the three pages and throws instead of being clamped.
        Assert.Throws<IndexOutOfRangeException>(() => TutorialManager.instance.OnNextButton(3));

        TutorialManager.instance.OnPlayButtonClick();
        // The counted text is the stub AudioSource's log line, its prefix followed by the clip's
        // name.
        Assert.Equal(1, Count("PlayOneShot: MenuButtonSound"));
        Assert.False(Active("TutorialGroup"));
        Assert.True(Backend.instance.HasCompletedGameplayTutorial());
        Assert.Equal(GameStateManager.GameState.GAMEPLAY, GameStateManager.instance.gameState);
        Assert.True(Active("InGameGroup"));
    }

    [Fact]
    public void StartGameResetsTheDroneAndTheCounterAndBeginsSpawning()
    {
        Backend.instance.CompletedTutorial();
        // Taken from the pool before StartGame, so that starting the game can be seen to
        // deactivate it.
        GameObject lineParticle = PoolManager.instance.GetGameObjectType(POOL_GO_TYPE.LINE_PARTICLE, Vector3.zero);
        Drone.instance.transform.position = new Vector3(5, 0, 5);
        Drone.instance.gameObject.SetActive(false);
        ScoreHandler.instance.currentScorePackagesNotDelivered = 3;

        GameStateManager.instance.StartGame();
        Assert.True(Drone.instance.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, Drone.instance.transform.position);
        Assert.Equal(0, ScoreHandler.instance.currentScorePackagesNotDelivered);
        Assert.Equal(1, ScoreHandler.instance.numberOfGames);
        Assert.Equal(GameStateManager.GameState.GAMEPLAY, GameStateManager.instance.gameState);
        Assert.False(lineParticle.activeSelf);
        // One second is 50 frames, in which two POINT spawns are expected.
        Engine.Run(1);
        Assert.Equal(2, Count("POOL_GO_TYPE : POINT"));
    }

    [Fact]
    public void SpawningWaitsForTheTutorialAndStopsWhenTheSceneIsCleared()
    {
        // The tutorial is not yet marked complete, so 150 frames pass with nothing requested from
        // the pool.
        GameStateManager.instance.StartGame();
        Engine.Run(3);
        Assert.Equal(0, Count("POOL_GO_TYPE"));

        Backend.instance.CompletedTutorial();
        // 125 frames after the tutorial is completed give two POINT spawns.
        Engine.Run(2.5f);
        Assert.Equal(2, Count("POOL_GO_TYPE : POINT"));
        // Counts add up across Run calls: after 2500 more frames, fifteen MINE spawns have been
        // logged.
        Engine.Run(50);
        Assert.Equal(15, Count("POOL_GO_TYPE : MINE"));

        // The count taken right after ClearScene must not grow over the next 500 frames.
        GameStateManager.instance.ClearScene();
        int spawned = Count("POOL_GO_TYPE");
        Engine.Run(10);
        Assert.Equal(spawned, Count("POOL_GO_TYPE"));
    }

    [Fact]
    public void DeathModeFiresAMissileAtOnceAndThenEveryInterval()
    {
        GameStateManager.instance.ChangeGameState(GameStateManager.GameState.GAMEPLAY);
        SpawnerManager.instance.ActivateDeathMode(true, 2);
        // A single frame is enough for the first missile.
        Engine.Run(0.02f);
        Assert.Equal(1, Count("SpawnManager::SpawnItem"));
        // 200 more frames at 2 s apart add two missiles, for 3.
        Engine.Run(4);
        Assert.Equal(3, Count("SpawnManager::SpawnItem"));

        // Once turned off, no further missile comes over the next 250 frames.
        SpawnerManager.instance.ActivateDeathMode(false, 0);
        Engine.Run(5);
        Assert.Equal(3, Count("SpawnManager::SpawnItem"));
    }

    [Fact]
    public void ExplodingEndsTheGameAfterOneSecond()
    {
        GameStateManager.instance.StartGame();
        // Explode acts at once: before any frame the drone is inactive and one explosion has been
        // requested from the pool.
        Drone.instance.Explode();
        Assert.False(Drone.instance.gameObject.activeSelf);
        Assert.Equal(1, Count("POOL_GO_TYPE : PLAYER_EXPLOTION"));
        // 45 frames (0.9 s) fall short of the one-second delay, so the state is still GAMEPLAY.
        Engine.Run(0.9f);
        Assert.Equal(GameStateManager.GameState.GAMEPLAY, GameStateManager.instance.gameState);

        // 10 more frames reach 1.1 s, past the delay, and the game is over.
        Engine.Run(0.2f);
        Assert.Equal(GameStateManager.GameState.GAMEOVER, GameStateManager.instance.gameState);
        Assert.True(Active("AnotherChanceGroup"));
    }

    [Fact]
    public void LoadingTheMainMenuRestoresTheDrone()
    {
        Drone.instance.Explode();
        // No frame runs between Explode and the menu load, so the load alone reactivates the
        // drone.
        GameStateManager.instance.OnLoadMainMenu();
        Assert.True(Drone.instance.gameObject.activeSelf);
    }

    [Fact]
    public void PoolsHandOutActiveObjectsAndReuseInactiveOnes()
    {
        Vector3 position = new Vector3(1, 2, 3);
        // Skip(1) leaves out the first value in enum order; NONE is checked on its own below and
        // gives null.
        foreach (POOL_GO_TYPE type in Enum.GetValues<POOL_GO_TYPE>().Skip(1))
        {
            GameObject go = PoolManager.instance.GetGameObjectType(type, position);
            Assert.True(go.activeSelf);
            Assert.Equal(position, go.transform.position);
        }
        Assert.NotNull(PoolManager.instance.GetGameObjectType(POOL_GO_TYPE.BOOST, position));
        Assert.Null(PoolManager.instance.GetGameObjectType(POOL_GO_TYPE.NONE, position));

        // The deactivated object is the one handed back on the next POINT request, so Assert.Same
        // holds.
        GameObject point = PoolManager.instance.GetGameObjectType(POOL_GO_TYPE.POINT, position);
        point.SetActive(false);
        Assert.Same(point, PoolManager.instance.GetGameObjectType(POOL_GO_TYPE.POINT, position));

        GameObject lineParticle = PoolManager.instance.GetGameObjectType(POOL_GO_TYPE.LINE_PARTICLE, position);
        GameStateManager.instance.ClearScene();
        Assert.False(lineParticle.activeSelf);
    }

    [Fact]
    public void EquippedUpgradesPutTheirActionsOnTheDroneAndComeBackAfterARestart()
    {
        // Assert.Equal compares these names item by item against the drone's ActionBase
        // components, so their order counts too.
        string[] actions = { "ClockAction", "ClubAction", "DiamondAction", "HeartAction", "HourglassAction", "JammerAction", "MagnetAction", "SpadeAction" };
        foreach (UpgradeBase upgrade in UpgradesManager.instance.upgradesList)
        {
            // Besides its action, equipping gives diamond level 1, the magnet flag, the ExtraLife
            // object and a jammer delay of 2.
            upgrade.EquipUpgrade();
        }
        Assert.Equal(actions, Drone.instance.gameObject.GetComponents<ActionBase>().Select(a => a.GetType().Name));
        Assert.Equal(1, Drone.instance.diamondUpgrade);
        Assert.True(Drone.instance.hasMagnetUpgrade);
        Assert.True(Active("ExtraLife"));
        Assert.Equal(2, SpawnerManager.instance.jammerActiveDelay);

        Restart();
        // One frame runs Start on the new scene, after which all eight equipped actions are back
        // on the drone.
        Engine.Run(0.02f);
        Assert.Equal(actions, Drone.instance.gameObject.GetComponents<ActionBase>().Select(a => a.GetType().Name));
        Assert.Equal(8, Drone.instance.upgradesList.Count);
        foreach (UpgradeBase upgrade in UpgradesManager.instance.upgradesList)
        {
            // Unloading undoes every effect checked above, back to zero, false and empty.
            upgrade.UnloadComponent();
        }
        Assert.Empty(Drone.instance.gameObject.GetComponents<ActionBase>());
        Assert.Empty(Drone.instance.upgradesList);
        Assert.Equal(0, Drone.instance.diamondUpgrade);
        Assert.False(Drone.instance.hasMagnetUpgrade);
        Assert.False(Active("ExtraLife"));
        Assert.Equal(0, SpawnerManager.instance.jammerActiveDelay);

        // With no drone, LoadComponent logs an error instead of throwing; the "Error: " prefix
        // comes from the stub Debug.LogError.
        Drone.instance = null;
        Find<ClockUpgrade>("ClockUpgrade").LoadComponent();
        Assert.Equal(1, Count("Error: Upgrade: No Drone instance."));
    }

    [Fact]
    public void BuyingAnUpgradeInTheShopEquipsIt()
    {
        MainMenuManager.instance.ShowUpgradeMenu();
        Assert.False(Active("MainMenuGroup"));
        Assert.True(Active("UpgradesGroup"));
        UpgradeButton button = Find<UpgradeButton>("JammerButton");
        Assert.True(button.gameObject.activeSelf);
        Assert.Same(UpgradesManager.instance.contentListGO.transform, button.transform.parent);
        // Title, description, cost and equipped label; the label stays empty until the upgrade is
        // bought.
        Assert.Equal(new[] { "JAMMER", "MISSILES COME LESS OFTEN.", "60", "" }, new[] { button.title, button.description, button.cost, button.equippedText }.Select(t => t.text));
        Assert.Equal("JammerIcon", button.iconImage.sprite.name);

        // 100 points against a cost of 60 leave 40 once the purchase is confirmed.
        ScoreHandler.instance.specialPoints = 100;
        // Selecting only opens the confirmation popup; the purchase happens on confirm.
        button.OnUpgradeSelected();
        Assert.True(Active("ConfirmationPopup"));
        Find<ConfirmationPopup>("ConfirmationPopup").OnConfirmButtonClick();
        Assert.False(Active("ConfirmationPopup"));
        Assert.Equal(1, Count("LogEvent: Buy, Upgrade, JAMMER"));
        Assert.Equal(40, ScoreHandler.instance.specialPoints);
        Assert.Equal(1, Count("PlayOneShot: DoneSound"));
        Assert.True(Find<JammerUpgrade>("JammerUpgrade").equipped);
        Assert.Equal("EQUIPPED", button.equippedText.text);
        Assert.False(button.GetComponent<Button>().interactable);

        // Going back to the main menu also hides the upgrade buttons.
        UpgradesManager.instance.ShowMainMenu();
        Assert.False(button.gameObject.activeSelf);
        Assert.False(Active("UpgradesGroup"));
        Assert.True(Active("MainMenuGroup"));
    }

    [Fact]
    public void TheDroneShopSelectsBuysAndRemembersDrones()
    {
        Button upgradesButton = Find<Button>("UpgradesButton");
        Assert.Equal("Drone 1", Find<Text>("DroneNameText").text);
        // Drone 2, priced 50, is not yet bought: the upgrades button is disabled and the saved
        // index stays 0.
        ShopHandler.instance.SelectNextItem();
        Assert.True(Active("MainMenuStoreGroup"));
        Assert.Equal("Drone 2", Find<Text>("DroneNameText").text);
        Assert.Equal("50", Find<Text>("DronePriceText").text);
        Assert.False(upgradesButton.interactable);
        Assert.Equal(0, PlayerPrefs.GetInt("SHOP_ITEM_INDEX_TO_USE"));

        // Exactly the price, so buying leaves 0 points.
        ScoreHandler.instance.specialPoints = 50;
        ShopHandler.instance.BuyDrone();
        Assert.Equal(0, ScoreHandler.instance.specialPoints);
        Assert.Equal(1, Count("LogEvent: Buy, Drone, Drone 2"));
        ShopHandler.instance.SelectNextItem();
        ShopHandler.instance.SelectNextItem();
        Assert.True(ShopHandler.instance.IsLastItemHighlighted());
        ShopHandler.instance.SelectPreviousItem();
        // Stepping back from the last item makes the upgrades button clickable again.
        Assert.True(upgradesButton.interactable);

        // After a restart and one frame, the bought drone is still selected and still unlocked.
        Restart();
        Engine.Run(0.02f);
        Assert.Equal(DRONE_TYPE.DRONE_2, ShopHandler.instance.selectedDrone.droneType);
        Assert.True(ShopHandler.instance.selectedDrone.unlocked);
        ShopHandler.instance.Deactivate();
        Assert.False(ScrollHandler.instance.enabled);
        ShopHandler.instance.Activate();
        Assert.True(ScrollHandler.instance.enabled);
    }

    [Fact]
    public void TheStoreShowsHidesAndGoesBackToTheMainMenu()
    {
        // The main menu is hidden first, so that ShowMainMenu's effect on it can be seen.
        GameObject.Find("MainMenuGroup").SetActive(false);
        StoreManager.instance.Show();
        Assert.True(Active("StoreGroup"));
        StoreManager.instance.Hide();
        Assert.False(Active("StoreGroup"));

        StoreManager.instance.Show();
        StoreManager.instance.ShowMainMenu();
        // Only ShowMainMenu plays the button sound here; Show and Hide play none.
        Assert.Equal(1, Count("PlayOneShot: MenuButtonSound"));
        Assert.False(Active("StoreGroup"));
        Assert.True(Active("MainMenuGroup"));
    }

    [Fact]
    public void TheDroneViewSlidesToTheUpgradeMenuAndBack()
    {
        Transform view = GameObject.Find("DroneView").transform;
        MainMenuManager.instance.ShowUpgradeMenu();
        // After 25 frames the view is part of the way to 25.5; after 25 more it sits exactly
        // there.
        Engine.Run(0.5f);
        Assert.InRange(view.localPosition.z, 1, 25);
        Engine.Run(0.5f);
        Assert.Equal(25.5f, view.localPosition.z);

        // 50 frames bring the view exactly back to 0.
        UpgradesManager.instance.ShowMainMenu();
        Engine.Run(1);
        Assert.Equal(0, view.localPosition.z);
    }

    [Fact]
    public void TheBodyFallsTowardThePlanetOrSitsOnItsSurface()
    {
        Vector3 centre = FauxGravityAttractor.instance.transform.position;
        Transform body = GameObject.Find("Body").transform;
        float height = (body.position - centre).magnitude;
        Engine.Run(0.5f);
        Assert.True((body.position - centre).magnitude < height);

        // Once this flag is set, five frames put the body at the radius, to three decimals.
        body.GetComponent<FauxGravityBody>().placeOnSurface = true;
        Engine.Run(0.1f);
        Assert.Equal(FauxGravityAttractor.instance.radius, (body.position - centre).magnitude, 3);
    }

    [Fact]
    public void FollowersKeepToTheirTargets()
    {
        // The drone is moved before any frame, so every follower must catch up within the five
        // frames of Run(0.1f).
        Drone.instance.transform.position = new Vector3(4, 1, -3);
        Transform orbiter = GameObject.Find("OrbitAround").transform;
        Engine.Run(0.1f);
        // The camera keeps the drone's x and z at a height of 20.
        Assert.Equal(new Vector3(4, 20, -3), Camera.main.transform.position);
        Assert.Equal(Drone.instance.transform.position, GameObject.Find("FollowPositionGO").transform.position);
        // The UI markers sit at the screen point that the stub camera's top-down projection gives
        // for their targets.
        Assert.Equal(Camera.main.WorldToScreenPoint(DropInStation.instance.transform.position), GameObject.Find("StationMarker").transform.position);
        Assert.Equal(Camera.main.WorldToScreenPoint(GameObject.Find("Package").transform.position), GameObject.Find("PackageIcon").transform.position);
        Assert.Equal(Camera.main.WorldToScreenPoint(Drone.instance.transform.position), GameObject.Find("UiFollowGO").transform.position);

        Vector3 before = orbiter.position;
        // Over 25 frames the orbiter's position must change while its distance from the drone
        // holds to three decimals.
        float radius = (before - Drone.instance.transform.position).magnitude;
        Engine.Run(0.5f);
        Assert.NotEqual(before, orbiter.position);
        Assert.Equal(radius, (orbiter.position - Drone.instance.transform.position).magnitude, 3);

        // A null target makes LateUpdate log a warning instead of throwing; the "Warning: " prefix
        // comes from the stub Debug.LogWarning.
        Find<UiFollowGO>("UiFollowGO").target = null;
        Engine.Run(0.02f);
        Assert.Equal(1, Count("Warning: UiFollowGO::LateUpdate: target is null."));
    }

    [Fact]
    public void SpriteAnimationShowsTheFrameOfTheTimeOnARendererOrAnImage()
    {
        // 2.52 s is 126 frames, at which the renderer shows Frame6.
        Engine.Run(2.52f);
        Assert.Equal("Frame6", Find<SpriteRenderer>("SpriteAnimation").sprite.name);

        Restart();
        // Switched to an Image before any frame of the restarted scene, the animation shows Frame6
        // there after 27 frames (0.54 s).
        Find<SpriteAnimation>("SpriteAnimation").myRenderType = SpriteAnimation.RenderType.Image;
        Engine.Run(0.54f);
        Assert.Equal("Frame6", Find<Image>("SpriteAnimation").sprite.name);
    }
}
