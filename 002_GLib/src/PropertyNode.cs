/*
 * Physics node that adds nothing to PhysicNodeBase's timing and registration.
 */
using UnityEngine;



public class PropertyNode : PhysicNodeBase
{
	

}
