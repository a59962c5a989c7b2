/*
 * Once the body hits a Terrain-tagged collider, gravity is turned off and it becomes kinematic, so
 * physics stops moving it.
 */
using UnityEngine;

public class ParkingController : MonoBehaviour
{
    private Rigidbody rb;
    void Start()
    {
        rb = this.gameObject.GetComponent<Rigidbody>();
    }
    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.tag == "Terrain")
        {
            rb.useGravity = false;
            rb.isKinematic = true;
        }
    }

}
