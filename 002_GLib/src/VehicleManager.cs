/*
 * Scene-level singleton that builds explosion data from the ExposeSource transform. The
 * transform's position is the centre and its local Z scale is the radius, with force fixed at
 * 1000. Start broadcasts this data on "New Tag". Expose sends it on "Ex1" and then sends
 * "Constant1" with no data, in both cases through Vehicle's static broadcast.
 */
using System.Collections.Generic;
using UnityEngine;




public class VehicleManager : MonoBehaviour
{


    public Transform ExposeSource;

    private List<Vehicle> _allVehicle = new List<Vehicle>();

    public static VehicleManager Instance { get; private set; }


    public void BroadcastEvent(string eventTag, object data)
    {
        for (int i = 0; i < _allVehicle.Count; i++)
        {
            _allVehicle[i].InvokeEvent(eventTag, data);
        }
    }




    private void Awake()
    {
        // Whichever VehicleManager wakes last becomes Instance.
        Instance = this;
    }

    public void Expose()
    {
        PhysicsExposeData data = new PhysicsExposeData();
        data.ExplosePos = ExposeSource.transform.position;
        data.ExploseRadiu = ExposeSource.transform.localScale.z;
        data.ExploseForce = 1000;
        Vehicle.BroadcastEvent("Ex1", data);

        ConstantForce();
    }

    public void ConstantForce()
    {
        Vehicle.BroadcastEvent("Constant1", null);
    }

    // Use this for initialization
    void Start()
    {
        PhysicsExposeData data = new PhysicsExposeData();
        data.ExplosePos = ExposeSource.transform.position;
        data.ExploseRadiu = ExposeSource.transform.localScale.z;
        data.ExploseForce = 1000;
        Vehicle.BroadcastEvent("New Tag", data);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
