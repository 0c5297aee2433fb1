using UnityEngine;

public class OrbitAround : MonoBehaviour {

    [SerializeField] GameObject droneGO;
    Transform myTransform;
    public float speed = 40;

	// Use this for initialization
	void Start () {
        myTransform = transform;
	}

    private void LateUpdate()
    {
        myTransform.RotateAround(droneGO.transform.position, Vector3.up, speed * Time.deltaTime);
    }
}
