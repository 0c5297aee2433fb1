/*
 * Singleton-style holder for a timer value, its display text, a death-mode flag and hourglass and
 * clock upgrade counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public static Timer instance;

    private float timer;

    public Text text;

    bool deathModeActive;

    [HideInInspector]
    public int hourglassActive;

    [HideInInspector]
    public int clockUpgradeActive;

}
