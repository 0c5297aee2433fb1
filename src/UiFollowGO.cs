using UnityEngine;
using UnityEngine.UI;

public class UiFollowGO : MonoBehaviour
{
    private Transform myTransform;

    // screen position of UI element
    private Vector3 UiElementPosition;

    public GameObject target;

    void Awake()
    {
        myTransform = transform;
    }

    /// <summary>
    /// Runs in LateUpdate so the target's movement for this frame is already applied. Needs
    /// Camera.main, and logs a warning on every frame that target is null.
    /// </summary>
    void LateUpdate()
    {
        if (target != null) {
            // set UI element position to screen position of GO
            UiElementPosition = Camera.main.WorldToScreenPoint(target.transform.position);
            myTransform.position = UiElementPosition;
        } else {
            Debug.LogWarning("UiFollowGO::LateUpdate: target is null.");
        }
    }
}
