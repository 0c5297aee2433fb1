/*
 * Stores itself as the static instance on Awake, and Show activates its group.
 */
using UnityEngine;

public class InGameManager : MonoBehaviour
{
    public static InGameManager instance;

    public GameObject groupGO;

    void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        groupGO.SetActive(true);
    }
}
