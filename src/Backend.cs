using UnityEngine;

/// <summary>
/// Saves the tutorial's completion and picks spawn positions around an object.
/// </summary>
public class Backend : MonoBehaviour
{
    public static Backend instance;

    public float mediumDistance = 10;
    public float farDistance = 20;
    public float veryFarDistance = 30;

    string tutorialCompletedPlayerPrefInt = "TUTORIAL_COMPLETED";

    void Awake()
    {
        instance = this;
    }

    public void CompletedTutorial()
    {
        PlayerPrefs.SetInt(tutorialCompletedPlayerPrefInt, 1);
    }

    public bool HasCompletedGameplayTutorial()
    {
        return PlayerPrefs.GetInt(tutorialCompletedPlayerPrefInt) == 1;
    }

    /// <summary>
    /// A random point on the x-z plane around go, at the radius of the given distance.
    /// </summary>
    public Vector3 GetPositionInRadiusFromGO(STATIC.DISTANCE_FROM_GO distance, GameObject go)
    {
        float radius = mediumDistance;
        if (distance == STATIC.DISTANCE_FROM_GO.FAR)
        {
            radius = farDistance;
        }
        else if (distance == STATIC.DISTANCE_FROM_GO.VERY_FAR)
        {
            radius = veryFarDistance;
        }

        float angle = Random.Range(0, 2 * Mathf.PI);
        return go.transform.position + new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)) * radius;
    }
}
