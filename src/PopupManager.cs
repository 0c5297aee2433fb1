/*
 * GeneratePopup writes the title and message into the popup's two texts and then activates the
 * popup object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupManager : MonoBehaviour
{
    public static PopupManager instance;

    public GameObject popupGO;
    public Text titleText;
    public Text messageText;

    void Awake()
    {
        instance = this;
    }

    public void GeneratePopup(string title, string message)
    {
        titleText.text = title;
        messageText.text = message;
        popupGO.SetActive(true);
    }
}
