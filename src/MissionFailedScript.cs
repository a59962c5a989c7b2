/*
 * When this object touches a Terrain-tagged collider, the failed popup opens, the vehicle's
 * controller is disabled and its rigidbody velocity is zeroed.
 */
using UnityEngine;

public class MissionFailedScript : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Terrain")
        {
            PrefabHolder.instance.OpenFailedPopUp();

            CarController car = GameObject.FindGameObjectWithTag("Vehicle").GetComponent<CarController>();
            car.enabled = false;

            GameObject vehicle = GameObject.FindGameObjectWithTag("Vehicle");
            vehicle.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);

        }
    }
}
