/*
 * Drives the game scene through the SceneTest base, which rebuilds it with emptied saves before
 * each test. Each test advances simulated time with Engine.Run, then counts lines in the captured
 * log or reads scene objects. Log counts are cumulative over the whole test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the game rests on, where they can break.
/// </summary>
public class RuleTests : SceneTest
{
    [Theory]
    [InlineData(false, 2, 2, 1, 1)]
    [InlineData(true, 3, 3, 2, 2)]
    public void PowerupStagesFollowTheDeliveredPackagesWithOneMoreForSpadeAndClub(bool spadeAndClub, int shields, int flares, int nukes, int timeStops)
    {
        Backend.instance.CompletedTutorial();
        if (spadeAndClub)
        {
            Find<SpadeUpgrade>("SpadeUpgrade").EquipUpgrade();
            Find<ClubUpgrade>("ClubUpgrade").EquipUpgrade();
        }
        GameStateManager.instance.StartGame();
        // After 2.5 simulated seconds the starting shields and the five turrets have been logged.
        Engine.Run(2.5f);
        Assert.Equal(shields, Count(": SHIELD"));
        Assert.Equal(5, Count(": TURRET"));

        string[] kinds = { "BOOST", "FLARE", "NUKE", "TIME_STOP" };
        int[] amounts = { 2, flares, nukes, timeStops };
        for (int i = 0; i < kinds.Length; i++)
        {
            Assert.Equal(0, Count(": " + kinds[i]));
            // Each pass adds one undelivered package, and the next kind may appear only then:
            // without upgrades this gives 2 BOOST, then 2 FLARE, 1 NUKE and 1 TIME_STOP.
            ScoreHandler.instance.currentScorePackagesNotDelivered = i + 1;
            Engine.Run(2);
            Assert.Equal(amounts[i], Count(": " + kinds[i]));
        }
    }

    [Theory]
    [InlineData(false, 4, 7)]
    [InlineData(true, 6, 9)]
    public void MissilesComeEveryFourToSevenSecondsOrTwoLaterWithJammer(bool jammer, int shortest, int longest)
    {
        Backend.instance.CompletedTutorial();
        if (jammer)
        {
            Find<JammerUpgrade>("JammerUpgrade").EquipUpgrade();
        }
        GameStateManager.instance.StartGame();
        int missiles = 0;
        int lastSecond = 0;
        for (int second = 1; second <= 60; second++)
        {
            Engine.Run(1);
            // A second with no new spawn line is skipped; otherwise the gap from the previous
            // spawn, or from game start for the first, must fit the range.
            if (Count("SpawnManager::SpawnItem") == missiles) continue;
            Assert.InRange(second - lastSecond, shortest, longest);
            lastSecond = second;
            missiles++;
        }
        // With integer division the total is 60 / 7 - 1 = 7 to 60 / 4 = 15 missiles, or 5 to 10
        // with jammer.
        Assert.InRange(missiles, 60 / longest - 1, 60 / shortest);
    }

    [Fact]
    public void HeartSurvivesOnlyTheFirstHit()
    {
        Find<HeartUpgrade>("HeartUpgrade").EquipUpgrade();
        Drone.instance.Explode();
        Assert.True(Drone.instance.gameObject.activeSelf);
        Assert.False(Active("ExtraLife"));
        Drone.instance.Explode();
        Assert.False(Drone.instance.gameObject.activeSelf);
    }

    [Fact]
    public void TooFewPointsPlayTheErrorAndShowThePopupButTheExactCostIsEnough()
    {
        MainMenuManager.instance.ShowUpgradeMenu();
        UpgradeButton button = Find<UpgradeButton>("SpadeButton");
        // The Spade upgrade costs 80, so 79 is one short and 80 is the exact cost.
        ScoreHandler.instance.specialPoints = 79;
        button.OnUpgradeSelected();
        Assert.False(Active("ConfirmationPopup"));
        Assert.Equal(1, Count("PlayOneShot: ErrorSound"));
        Assert.True(Active("Popup"));
        Assert.Equal(new[] { "NOT ENOUGH", "You don't have enough special points." }, GameObject.Find("Popup").GetComponents<Text>().Select(t => t.text));

        ScoreHandler.instance.specialPoints = 80;
        button.OnUpgradeSelected();
        Assert.True(Active("ConfirmationPopup"));
    }

    [Fact]
    public void UnlockedByDefaultWinsOverASavedLockAndTheSavedIndexIsTheStartDrone()
    {
        // The saved lock on drone 1 loses to its default unlock; drone 2 has no key and stays
        // locked.
        PlayerPrefs.SetInt("DRONE_1", 0);
        PlayerPrefs.SetInt("DRONE_3", 1);
        PlayerPrefs.SetInt("SHOP_ITEM_INDEX_TO_USE", 2);
        // Restart keeps PlayerPrefs, and the 0.02 run gives the new scene its first frame to load
        // them.
        Restart();
        Engine.Run(0.02f);
        Assert.Equal(new[] { true, false, true }, ShopHandler.instance.dronesDataList.Select(d => d.unlocked));
        Assert.True(ShopHandler.instance.IsLastItemHighlighted());
        Assert.Equal("Drone 3", Find<Text>("DroneNameText").text);
    }

    [Fact]
    public void TheShopStaysOnTheFirstDroneAndSavesNoLockedOne()
    {
        ShopHandler.instance.SelectPreviousItem();
        Assert.True(ShopHandler.instance.IsFirstItemHighlighted());
        Assert.False(Active("MainMenuStoreGroup"));
        ShopHandler.instance.SelectNextItem();
        ShopHandler.instance.SelectNextItem();
        // GetInt also returns 0 for a missing key, so this passes whether the index was never
        // written or written as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SHOP_ITEM_INDEX_TO_USE"));
    }
}
