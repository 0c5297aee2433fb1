using UnityEngine;

/// <summary>
/// The station where packages are dropped. Its screen marker is kept on it after the camera moved.
/// </summary>
public class DropInStation : MonoBehaviour
{
    public static DropInStation instance;

    public Transform marker;

    void Awake()
    {
        instance = this;
    }

    public void RunLateUpdate()
    {
        marker.position = Camera.main.WorldToScreenPoint(transform.position);
    }
}
