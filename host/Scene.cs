/*
 * Builds the whole scene in code and wires each component's references. Every object comes from
 * Make, which creates it inactive and, unless told otherwise, queues it for activation. The queue
 * is activated only at the end of Build, so each Awake, which runs on activation, already sees the
 * references set here. Objects made with activate false, such as menu groups, popups and pool
 * templates, stay inactive until game code shows them. Fields that aren't public are reached
 * through Set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene in code, as the engine would load it: each object inactive, its fields set,
/// then the scene activated so every Awake sees its fields. Sprites and sounds are blank
/// placeholders.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Holds the objects queued by Make, in creation order. Each Build call replaces the list.
    /// </summary>
    static List<GameObject> active;

    public static void Build()
    {
        // The list must exist before the first Make, which adds to it.
        active = new List<GameObject>();

        GameObject camera = Make("Camera");
        camera.transform.position = new Vector3(0, 20, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollow>();

        GameObject drone = Make("Drone");
        drone.AddComponent<Player>();
        // The extra life object starts inactive, and Drone.ExtraLifeActive switches it on and off.
        drone.AddComponent<Drone>().extraLifeGO = Make("ExtraLife", false);
        GameObject droneView = Make("DroneView");
        // DroneView is a child of the drone, so it moves with the drone and is hidden whenever the
        // drone is deactivated.
        droneView.transform.SetParent(drone.transform);
        droneView.AddComponent<DroneUpgradeViewAnim>();

        Make("GameStateManager").AddComponent<GameStateManager>().playerGO = drone;
        Make("SpawnerManager").AddComponent<SpawnerManager>();
        Make("ScoreHandler").AddComponent<ScoreHandler>();
        Make("Backend").AddComponent<Backend>();
        Make("ScrollHandler").AddComponent<ScrollHandler>();

        PoolManager pool = Make("PoolManager").AddComponent<PoolManager>();
        // Every public instance field of PoolManager gets its own inactive template, named after
        // the field with every GO removed. Adding a field to PoolManager therefore adds a template
        // here with no further code.
        foreach (FieldInfo field in typeof(PoolManager).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            field.SetValue(pool, Make(field.Name.Replace("GO", ""), false));
        }

        GameObject sounds = Make("SoundsManager");
        // SoundsManager's Awake looks for the AudioSource on this same object.
        sounds.AddComponent<AudioSource>();
        SoundsManager soundsManager = sounds.AddComponent<SoundsManager>();
        soundsManager.menuButtonSound = new AudioClip { name = "MenuButtonSound" };
        soundsManager.errorSound = new AudioClip { name = "ErrorSound" };
        soundsManager.doneSound = new AudioClip { name = "DoneSound" };

        ShopHandler shop = Make("ShopHandler").AddComponent<ShopHandler>();
        shop.dronesDataList = new List<DroneData>();
        // Creates three shop drones, one for each DRONE_TYPE. They are named Drone 1 to Drone 3
        // and priced 0, 50 and 100 (50 times the index), and only the first is unlocked by
        // default.
        for (int i = 0; i < 3; i++)
        {
            STATIC.DRONE_TYPE droneType = (STATIC.DRONE_TYPE)i;
            shop.dronesDataList.Add(new DroneData { droneType = droneType, droneNameUI = "Drone " + (i + 1), price = 50 * i, unlockedByDefault = i == 0 });
            // Each drone type also gets an object named after its enum value, such as DRONE_1. It
            // carries a sprite renderer and the ShopItemProperties that points to that renderer.
            GameObject item = Make(droneType.ToString());
            SpriteRenderer itemRenderer = item.AddComponent<SpriteRenderer>();
            itemRenderer.sprite = new Sprite { name = droneType + "Sprite" };
            ShopItemProperties properties = item.AddComponent<ShopItemProperties>();
            properties.droneType = droneType;
            properties.sprite = itemRenderer;
        }

        MainMenuManager mainMenu = Make("MainMenuManager").AddComponent<MainMenuManager>();
        mainMenu.groupGO = Make("MainMenuGroup");
        // The main menu group starts active and its store group inactive. The store,
        // another-chance and in-game groups below also start inactive.
        mainMenu.storeGroupGO = Make("MainMenuStoreGroup", false);
        mainMenu.droneNameText = Make("DroneNameText").AddComponent<Text>();
        mainMenu.dronePriceText = Make("DronePriceText").AddComponent<Text>();
        mainMenu.upgradesButton = Make("UpgradesButton").AddComponent<Button>();
        Make("StoreManager").AddComponent<StoreManager>().storeGroupGO = Make("StoreGroup", false);
        Make("AnotherChanceManager").AddComponent<AnotherChanceManager>().groupGO = Make("AnotherChanceGroup", false);
        Make("InGameManager").AddComponent<InGameManager>().groupGO = Make("InGameGroup", false);
        PopupManager popup = Make("PopupManager").AddComponent<PopupManager>();
        popup.popupGO = Make("Popup", false);
        // Title and message are two separate Text components on the popup object itself.
        popup.titleText = popup.popupGO.AddComponent<Text>();
        popup.messageText = popup.popupGO.AddComponent<Text>();

        TutorialManager tutorial = Make("TutorialManager").AddComponent<TutorialManager>();
        // These TutorialManager fields aren't public, so Set is needed. The three tutorial pages
        // start inactive.
        Set(tutorial, "groupGO", Make("TutorialGroup", false));
        Set(tutorial, "tutorialOrder", new GameObject[] { Make("TutorialPage0", false), Make("TutorialPage1", false), Make("TutorialPage2", false) });

        UpgradesManager upgrades = Make("UpgradesManager").AddComponent<UpgradesManager>();
        upgrades.groupGO = Make("UpgradesGroup", false);
        upgrades.contentListGO = Make("UpgradesContentList");
        upgrades.upgradeButtonsPool = Make("UpgradeButtonsPool");
        upgrades.upgradesList = new List<UpgradeBase>();
        upgrades.upgradeButtons = new List<UpgradeButton>();
        // A single inactive confirmation popup is shared by every upgrade button.
        ConfirmationPopup confirmation = Make("ConfirmationPopup", false).AddComponent<ConfirmationPopup>();
        // The factories must stay in UPGRADE_TYPE order, because index i is cast to the upgrade
        // type below.
        Func<GameObject, UpgradeBase>[] addUpgrade =
        {
            go => go.AddComponent<ClockUpgrade>(), go => go.AddComponent<ClubUpgrade>(), go => go.AddComponent<DiamondUpgrade>(),
            go => go.AddComponent<HeartUpgrade>(), go => go.AddComponent<HourglassUpgrade>(), go => go.AddComponent<JammerUpgrade>(),
            go => go.AddComponent<MagnetUpgrade>(), go => go.AddComponent<SpadeUpgrade>()
        };
        for (int i = 0; i < addUpgrade.Length; i++)
        {
            STATIC.UPGRADE_TYPE upgradeType = (STATIC.UPGRADE_TYPE)i;
            // CLOCK becomes Clock, which then names ClockUpgrade, ClockIcon, ClockButton and
            // ClockPriceGroup.
            string title = upgradeType.ToString()[0] + upgradeType.ToString().Substring(1).ToLower();
            UpgradeBase upgrade = addUpgrade[i](Make(title + "Upgrade"));
            upgrade.upgradeType = upgradeType;
            // The text keys are looked up by name, so CLOCK needs TXT_CLOCK_TITLE and
            // TXT_CLOCK_DESCRIPTION. A missing name makes Enum.Parse throw, which stops the build.
            upgrade.localizedTitleKey = Enum.Parse<TXT.KEY>("TXT_" + upgradeType + "_TITLE");
            upgrade.localizedDescriptionKey = Enum.Parse<TXT.KEY>("TXT_" + upgradeType + "_DESCRIPTION");
            // Costs rise by 10 per index: Clock costs 10, Club 20, and so on up to Spade at 80.
            upgrade.itemCost = 10 * (i + 1);
            upgrade.iconImage = new Sprite { name = title + "Icon" };
            upgrades.upgradesList.Add(upgrade);

            // Buttons start inactive under the buttons pool. UpgradesManager.Show later gives each
            // one its upgrade and activates it.
            GameObject buttonGO = Make(title + "Button", false);
            buttonGO.transform.SetParent(upgrades.upgradeButtonsPool.transform);
            buttonGO.AddComponent<Button>();
            UpgradeButton button = buttonGO.AddComponent<UpgradeButton>();
            // The four texts are separate Text components on the button object.
            button.title = buttonGO.AddComponent<Text>();
            button.description = buttonGO.AddComponent<Text>();
            button.cost = buttonGO.AddComponent<Text>();
            button.equippedText = buttonGO.AddComponent<Text>();
            button.iconImage = buttonGO.AddComponent<Image>();
            button.priceGroup = Make(title + "PriceGroup");
            Set(button, "confirmationPopup", confirmation);
            // Each upgrade and its button are added in the same step, so upgradeButtons[i] stays
            // paired with upgradesList[i] as UpgradesManager.Show expects.
            upgrades.upgradeButtons.Add(button);
        }

        GameObject planet = Make("Planet");
        planet.transform.position = new Vector3(50, 0, 50);
        planet.AddComponent<FauxGravityAttractor>();
        GameObject body = Make("Body");
        // The body starts 10 units above the planet's centre at (50, 0, 50), which is outside the
        // attractor's default radius of 5.
        body.transform.position = new Vector3(50, 10, 50);
        body.AddComponent<Rigidbody>();
        body.AddComponent<FauxGravityBody>();

        Set(Make("FollowPositionGO").AddComponent<FollowPositionGO>(), "targetTransform", drone.transform);
        GameObject orbiter = Make("OrbitAround");
        orbiter.transform.position = new Vector3(3, 0, 0);
        Set(orbiter.AddComponent<OrbitAround>(), "droneGO", drone);
        Make("UiFollowGO").AddComponent<UiFollowGO>().target = drone;

        GameObject station = Make("DropInStation");
        station.transform.position = new Vector3(10, 0, 10);
        station.AddComponent<DropInStation>().marker = Make("StationMarker").transform;
        GameObject package = Make("Package");
        package.transform.position = new Vector3(-10, 0, 5);
        FollowIcons icons = Make("FollowIcons").AddComponent<FollowIcons>();
        // targets and icons are parallel arrays in which icon i follows target i, so both arrays
        // need the same length.
        icons.targets = new GameObject[] { package };
        icons.icons = new Transform[] { Make("PackageIcon").transform };

        GameObject animated = Make("SpriteAnimation");
        animated.AddComponent<SpriteRenderer>();
        animated.AddComponent<Image>();
        SpriteAnimation spriteAnimation = animated.AddComponent<SpriteAnimation>();
        spriteAnimation.framesPerSecond = 12;
        // Adds eight blank frames named Frame0 to Frame7, played at 12 frames per second.
        spriteAnimation.currentSprites = new Sprite[8];
        for (int i = 0; i < spriteAnimation.currentSprites.Length; i++)
        {
            spriteAnimation.currentSprites[i] = new Sprite { name = "Frame" + i };
        }

        // Activation happens last and in creation order, so every reference above is in place
        // before any Awake runs.
        foreach (GameObject go in active)
        {
            go.SetActive(true);
        }
    }

    /// <summary>
    /// A new inactive object; with activate, it is activated with the scene.
    /// </summary>
    static GameObject Make(string name, bool activate = true)
    {
        GameObject go = new GameObject(name);
        // The object is deactivated at once so that no Awake runs before Build has set its fields.
        go.SetActive(false);
        if (activate)
        {
            // Objects not queued here stay inactive after Build.
            active.Add(go);
        }
        return go;
    }

    /// <summary>
    /// Sets a private serialized field, as the engine loads it.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        // Only non-public instance fields of the target's type are searched. An unknown name
        // leaves GetField null, so the call throws and Build stops.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
