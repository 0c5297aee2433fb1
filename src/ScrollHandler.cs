using UnityEngine;

/// <summary>
/// Scrolls the shop's drones; ShopHandler enables and disables it.
/// </summary>
public class ScrollHandler : MonoBehaviour
{
    public static ScrollHandler instance;

    void Awake()
    {
        instance = this;
    }
}
