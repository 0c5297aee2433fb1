using UnityEngine;

/// <summary>
/// Keeps each icon on the screen point of its target, after the camera moved.
/// </summary>
public class FollowIcons : MonoBehaviour
{
    public static FollowIcons instance;

    public GameObject[] targets;
    public Transform[] icons;

    void Awake()
    {
        instance = this;
    }

    public void RunLateUpdate()
    {
        for (int i = 0; i < targets.Length; i++)
        {
            icons[i].position = Camera.main.WorldToScreenPoint(targets[i].transform.position);
        }
    }
}
