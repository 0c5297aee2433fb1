/*
 * Moves this object along its local Z axis with one-second DOTween tweens as menus change: opening
 * the upgrade menu slides it to the offset value, and returning to the main menu slides it back to
 * zero.
 */
using UnityEngine;
using DG.Tweening;

public class DroneUpgradeViewAnim : MonoBehaviour
{
    /***********
     * Variables
     * *********/
    private Transform myTransform;
    public float dronUpgradeViewOffsetPosY = 25.5f;  //設定無人機在畫面顯示偏移量

    #region MonoBehaviour
    private void Awake()
    {
        // Awake runs before OnEnable, so this cache is set before any menu handler can fire.
        myTransform = transform;
    }

    private void OnEnable()
    {
        MainMenuManager.onShowUpgradeMenu += DroneRenderToUpgradeViewPosition;
        UpgradesManager.onShowMainMenu += DroneRenderToDefaultViewPosition;
    }

    private void OnDisable()
    {
        MainMenuManager.onShowUpgradeMenu -= DroneRenderToUpgradeViewPosition;
        UpgradesManager.onShowMainMenu -= DroneRenderToDefaultViewPosition;
    }

    #endregion

    #region Method

    void DroneRenderToUpgradeViewPosition()
    {
        myTransform.DOLocalMoveZ(dronUpgradeViewOffsetPosY, 1f);
    }

    void DroneRenderToDefaultViewPosition()
    {
        myTransform.DOLocalMoveZ(0, 1f);
    }

    #endregion
}
