/*
 * Holds the current game state as a singleton and announces changes through static events.
 * StartGame reactivates the drone at the origin, resets the score, switches to GAMEPLAY and clears
 * the scene before raising onStartGame. A drone explosion leads to a delayed game over that sets
 * GAMEOVER, clears the scene and calls AnotherChanceManager's Show.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class GameStateManager : MonoBehaviour
{
    public GameState gameState;
    public static GameStateManager instance;
    public GameObject playerGO;

    public delegate void OnResetGame();
    public static event OnResetGame onStartGame;

    public delegate void OnGameStateChanged();
    public static event OnGameStateChanged onGameStateChanged;

    public delegate void OnClearScene();
    public static event OnClearScene onClearScene;

    void Awake()
    {
        Application.targetFrameRate = 60;
        // The last instance to run Awake is the one other classes reach through instance.
        instance = this;
    }

    private void OnEnable()
    {
        // Paired with the removal in OnDisable, so a disabled manager no longer reacts to
        // explosions.
        Drone.onDroneExplode += GameOver;
    }
    private void OnDisable()
    {
        Drone.onDroneExplode -= GameOver;
    }

    public void ChangeGameState(GameState state)
    {
        gameState = state;

        if (onGameStateChanged != null)
        {
            onGameStateChanged();
        }
    }

    public IEnumerator GameOverCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);

        print("GameStateManager::GameOverCoroutine");
        ChangeGameState(GameState.GAMEOVER);
        ClearScene();
        AnotherChanceManager.instance.Show();
    }

    void GameOver()
    {
        // Waits one second of scaled time before switching to GAMEOVER.
        StartCoroutine(GameOverCoroutine(1));        
    }

    public void InitialGameSetup()
    {
        print("GameStateManager::InitialGameSetup");

        ClearScene();
        RestoreDrone();
    }

    public void StartGame()
    {
        print("GameStateManager::StartGame");

        RestoreDrone();
        // The position is reset here and not in RestoreDrone, so InitialGameSetup leaves the drone
        // where it was.
        Drone.instance.transform.position = Vector3.zero;
        ScoreHandler.instance.ResetScoreAndCollectedPackages();
        ScoreHandler.instance.IncrementNumberOfGames();
        ChangeGameState(GameState.GAMEPLAY);
        // onGameStateChanged subscribers run before onClearScene, and onStartGame is raised last.
        ClearScene();

        if (onStartGame != null)
            onStartGame();
    }

    public void ClearScene()
    {
        if (onClearScene != null)
            onClearScene();
    }

    public void OnLoadMainMenu()
    {
        print("GameStateManager::OnLoadMainMenu");
        InitialGameSetup();
    }

    private void RestoreDrone()
    {
        Drone.instance.gameObject.SetActive(true);
        Drone.instance.transform.rotation = Quaternion.identity;
    }

    public enum GameState
    {
        MAIN_MENU,
        GAMEPLAY,
        GAMEOVER,
        SHOP,
        PAUSE_MENU
    }
}
