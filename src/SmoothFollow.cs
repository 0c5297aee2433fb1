/*
 * Each LateUpdate moves this object to the player's x and z while keeping its own height, then
 * drives two other late updates.
 */
using UnityEngine;
using DG.Tweening; 

public class SmoothFollow : MonoBehaviour {
	public static SmoothFollow instance;
	Transform myTransform;
	void Start () {
		myTransform = transform;
	}
	void LateUpdate () {
		Vector3 position = Player.instance.gameObject.transform.position;
		myTransform.position = new Vector3 (position.x, myTransform.position.y, position.z);
    
    DropInStation.instance.RunLateUpdate();
    FollowIcons.instance.RunLateUpdate();
  }
}
