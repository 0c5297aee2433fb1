/*
 * Loads the saved totals in Awake and writes each later change straight back to PlayerPrefs, while
 * the current game's package count is kept only in memory.
 */
using UnityEngine;

/// <summary>
/// Keeps the special points and the count of games, both saved, and the packages delivered in the
/// current game.
/// </summary>
public class ScoreHandler : MonoBehaviour
{
    public static ScoreHandler instance;

    public int specialPoints;
    public int numberOfGames;
    public int currentScorePackagesNotDelivered;

    string specialPointsPlayerPrefInt = "SPECIAL_POINTS";
    string numberOfGamesPlayerPrefInt = "NUMBER_OF_GAMES";

    void Awake()
    {
        instance = this;

        // Without a saved value, specialPoints keeps the value set on the component in the scene.
        if (PlayerPrefs.HasKey(specialPointsPlayerPrefInt))
        {
            specialPoints = PlayerPrefs.GetInt(specialPointsPlayerPrefInt);
        }
        // A missing key reads as 0, so a first run starts at zero games.
        numberOfGames = PlayerPrefs.GetInt(numberOfGamesPlayerPrefInt);
    }

    public void ResetScoreAndCollectedPackages()
    {
        currentScorePackagesNotDelivered = 0;
    }

    public void IncrementNumberOfGames()
    {
        numberOfGames++;
        PlayerPrefs.SetInt(numberOfGamesPlayerPrefInt, numberOfGames);
    }

    public void RemoveSpecialPoints(int amount)
    {
        specialPoints -= amount;
        PlayerPrefs.SetInt(specialPointsPlayerPrefInt, specialPoints);
    }
}
