/*
 * Holds the last awakened Player in a static field. Scene puts this component on the drone.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player instance;

    void Awake()
    {
        instance = this;
    }
}
