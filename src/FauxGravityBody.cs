/*
 * Every physics step passes this Rigidbody to the shared attractor, which either pins it to the
 * surface or pulls it.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class FauxGravityBody : MonoBehaviour
{
    FauxGravityAttractor attractor;
    Rigidbody rb;

    public bool placeOnSurface;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        // This is read only once, so the attractor instance must already exist when Start runs.
        attractor = FauxGravityAttractor.instance;
    }

    private void FixedUpdate()
    {
        if (placeOnSurface)
        {
            attractor.PlaceOnSurface(rb);
        }
        else
        {
            attractor.Attract(rb);
        }
    }
}
