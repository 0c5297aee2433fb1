/*
 * Stores itself as the static instance on Awake, and Show activates its group object.
 */
using UnityEngine;

public class AnotherChanceManager : MonoBehaviour
{
    public static AnotherChanceManager instance;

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
