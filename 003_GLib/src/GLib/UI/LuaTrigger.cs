/*
 * Forwards each of the twelve Unity physics callbacks of its GameObject as event 18115 with source
 * type 2 and id 0. These cover 2D and 3D, trigger and collision, enter, stay and exit. Each
 * callback builds a new TriggerTypeData holding the callback kind, this GameObject and the
 * collider or collision received, so a listener can tell the cases apart from the one payload.
 */
using GLib.Common;
using GLib;
using UnityEngine;

namespace GLib.UI {
public class LuaTrigger : MonoBehaviour
{
    public void OnTriggerEnter2D(Collider2D collider)
    {
        // Only the field matching the callback is filled: collider2D here, collision2D for 2D
        // collisions, and collider or collision for 3D ones. The other fields keep their defaults.
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.TriggerEnter2D;
        // obj is the GameObject carrying this component, not the one it touched; the other side is
        // reached through the collider or collision.
        triggerTypeData.obj = gameObject;
        triggerTypeData.collider2D = collider;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    /// <summary>
    /// Stay callbacks fire on every physics step while contact lasts, so each step sends an event
    /// and allocates a payload.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collider)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.TriggerStay2D;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collider2D = collider;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    public void OnTriggerExit2D(Collider2D collider)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.TriggerExit2D;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collider2D = collider;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    /// <summary>
    /// Collision callbacks pass the whole Collision2D with contact details rather than only the
    /// other collider.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collisionInfo)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.CollisionEnter2D;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collision2D = collisionInfo;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    public void OnCollisionStay2D(Collision2D collisionInfo)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.CollisionStay2D;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collision2D = collisionInfo;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    public void OnCollisionExit2D(Collision2D collisionInfo)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.CollisionExit2D;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collision2D = collisionInfo;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    /// <summary>
    /// The 3D callbacks mirror the 2D ones, filling collider or collision instead of the 2D fields.
    /// </summary>
    public void OnTriggerEnter(Collider collider)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.TriggerEnter;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collider = collider;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    /// <summary>
    /// Like OnTriggerStay2D, this runs each physics step during overlap.
    /// </summary>
    public void OnTriggerStay(Collider collider)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.TriggerStay;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collider = collider;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    public void OnTriggerExit(Collider collider)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.TriggerExit;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collider = collider;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    /// <summary>
    /// Unity sends the 3D methods only for 3D colliders and the 2D methods only for 2D ones, so an
    /// object receives one family.
    /// </summary>
    public void OnCollisionEnter(Collision collisionInfo)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.CollisionEnter;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collision = collisionInfo;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    public void OnCollisionStay(Collision collisionInfo)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.CollisionStay;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collision = collisionInfo;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }

    public void OnCollisionExit(Collision collisionInfo)
    {
        TriggerTypeData triggerTypeData = new TriggerTypeData();
        triggerTypeData.eMTriggerType = EMTriggerType.CollisionExit;
        triggerTypeData.obj = gameObject;
        triggerTypeData.collision = collisionInfo;
        GHelp.FireExecute(18115, 2, 0, triggerTypeData);
    }
}
}
