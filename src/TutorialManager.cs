/*
 * Steps through tutorial pages, showing one at a time inside a group object. Show opens page 0 and
 * records whether finishing should start gameplay. The play button hides everything and marks the
 * tutorial complete on the backend; if the flag is set, it also switches to GAMEPLAY, starts the
 * game and shows the in-game UI.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public static TutorialManager instance;

    [SerializeField]
    private GameObject groupGO;

    [SerializeField]
    private GameObject[] tutorialOrder;

    public bool goToPameplayOnComplete;

    private void Awake()
    {
        instance = this;
    }

    public void OnPlayButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        this.Hide();
        Backend.instance.CompletedTutorial();

        if (goToPameplayOnComplete) {
            // then start game
            GameStateManager.instance.ChangeGameState(GameStateManager.GameState.GAMEPLAY);
            GameStateManager.instance.StartGame();
            InGameManager.instance.Show();
        }
    }

    void HideAllTutorial()
    {
        for (int a = 0; a < tutorialOrder.Length; a++) {
            tutorialOrder[a].SetActive(false);
        }
    }

    /// <summary>
    /// Previous and next behave the same: the caller passes the target page index, which must lie
    /// within tutorialOrder.
    /// </summary>
    public void OnPreviousButton(int index)
    {
        this.HideAllTutorial();
        tutorialOrder[index].SetActive(true);
    }

    public void OnNextButton(int index)
    {
        this.HideAllTutorial();
        tutorialOrder[index].SetActive(true);
    }

    public void Show(bool goToGameplayOnCompleteValue = false)
    {
        Firebase.Analytics.FirebaseAnalytics.SetCurrentScreen("Tutorial", "Show");

        // Overwritten on every Show, so a flag from an earlier opening never carries over.
        goToPameplayOnComplete = goToGameplayOnCompleteValue;
        this.HideAllTutorial();
        groupGO.SetActive(true);
        tutorialOrder[0].SetActive(true);
    }

    public void Hide()
    {
        this.HideAllTutorial();
        groupGO.SetActive(false);
    }
}
