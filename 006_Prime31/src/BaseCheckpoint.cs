/*
 * On trigger contact, climbs from the touching collider through its parents to the first
 * Rigidbody, and if that body is listed in vehicles, reports it with this checkpoint's collider to
 * BaseCheckpointManager. Awake must cache the collider first, or every contact is ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseCheckpoint : MonoBehaviour
{
    public List<Rigidbody> vehicles;

    protected Collider _collider;

    protected void Awake()
    {
        _Awake();
    }
    
    protected void _Awake()
    {
        _collider = collider;
    }

    protected void OnTriggerEnter(Collider other)
    {
        _OnTriggerEnter(other);
    }
    
    protected void _OnTriggerEnter(Collider other)
    {
        Rigidbody rigidbody = other.rigidbody;
        Transform parent = other.transform.parent;
        while (rigidbody == null && parent != null)
        {
            rigidbody = parent.rigidbody;
            parent = parent.parent;
        }
        if (_collider != null && vehicles != null && vehicles.Contains(rigidbody))
        {
            BaseCheckpointManager.instance.RegisterCheckpoint(rigidbody, _collider);
        }
    }
}
