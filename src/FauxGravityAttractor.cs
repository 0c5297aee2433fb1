using UnityEngine;

/// <summary>
/// A planet that pulls FauxGravityBody objects to its centre.
/// </summary>
public class FauxGravityAttractor : MonoBehaviour
{
    public static FauxGravityAttractor instance;

    public float gravity = 10;
    public float radius = 5;

    void Awake()
    {
        instance = this;
    }

    public void Attract(Rigidbody body)
    {
        Vector3 direction = (transform.position - body.position).normalized;
        body.AddForce(direction * gravity);
    }

    /// <summary>
    /// Puts the body on the surface, at radius from the centre on its own side, and stops it.
    /// </summary>
    public void PlaceOnSurface(Rigidbody body)
    {
        Vector3 direction = (body.position - transform.position).normalized;
        body.position = transform.position + direction * radius;
        body.velocity = Vector3.zero;
    }
}
