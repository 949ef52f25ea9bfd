/*
 * Moves and spins a visible wheel model to match its WheelCollider each frame and spawns a slip
 * effect when the tire slides sideways. For a trailer wheel (acoplado) the spin follows a second
 * collider while the hitch reports enganchado, and the joint's z motion and the brake torque
 * switch with that state.
 */
using UnityEngine;

public class WheelAlignment : MonoBehaviour 
{
	public ConfigurableJoint cfgJoint;
	public bool acoplado;
	public EngancheCamion engancheAcoplado;
	public WheelCollider CorrespondingCollider;
	public WheelCollider CorrespondingColliderRotation;
	public GameObject SlipPrefab;
	public float RotationValue;
	
	public void Start()
	{
		// Wheels that are not on a trailer read their spin from their own collider.
		if(!acoplado)
			CorrespondingColliderRotation = CorrespondingCollider;
	}
	
	public void Update () 
	{
		RaycastHit hit = new RaycastHit();
		Vector3 wheelWorldPos =  CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		
		//Starts a ray in the middle of the WheelCollider: if the ray hits a collider this is the new position of the WheelObject
		//Otherwise the ray calculates travelled distance after the wheel touches the ground
		
		if (Physics.Raycast(wheelWorldPos, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
		{
			// The wheel center sits one radius above the contact point.
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		else
		{
			// With no ground within suspension plus radius, the wheel hangs at full suspension
			// travel.
			transform.position = wheelWorldPos - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}
		
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue,(CorrespondingCollider.steerAngle), 0f);
		
		if(cfgJoint){
			if(acoplado && engancheAcoplado.enganchado == true)
			{
				// rpm times 6 gives degrees per second (360 / 60), so 100 rpm adds 600 degrees
				// each second.
				RotationValue = RotationValue + (CorrespondingColliderRotation.rpm * 6 * Time.deltaTime);
				cfgJoint.zMotion = ConfigurableJointMotion.Locked;
				CorrespondingCollider.brakeTorque = 0;
			}
			else{
				RotationValue = RotationValue + (CorrespondingCollider.rpm * 6 * Time.deltaTime);
				cfgJoint.zMotion = ConfigurableJointMotion.Free;
				if(acoplado)
					CorrespondingCollider.brakeTorque = 1000;
			}
		}
		else
		{
			RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		}
		
		//Particles
		WheelHit GroundInfo = new WheelHit();	
		CorrespondingCollider.GetGroundHit(out GroundInfo);
		
		// Sideways slip beyond 1.5 in either direction spawns one prefab instance per frame at the
		// contact point.
		if(Mathf.Abs(GroundInfo.sidewaysSlip) > 1.5f)
		{
			if(SlipPrefab)
				Instantiate(SlipPrefab, GroundInfo.point, Quaternion.identity);
		}
		
	}
}
