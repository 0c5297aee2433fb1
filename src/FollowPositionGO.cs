/*
 * Copies the target's world position onto this object every frame, leaving its rotation unchanged.
 */
using UnityEngine;

public class FollowPositionGO : MonoBehaviour {
	[SerializeField] private Transform targetTransform;
	
	private Transform myTransform;

	private void Start() {
		myTransform = transform;
	}

	private void Update() {
			myTransform.position = targetTransform.position;
	}
}
