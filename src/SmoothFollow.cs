using UnityEngine;

/// <summary>
/// Level camera. Each frame it eases toward a point behind and above the target, nearer while
/// closeCamera is set, and faces the way the target faces.
/// </summary>
public class SmoothFollow : MonoBehaviour 
{
	public Transform target;
	public bool closeCamera = true;
	
	public float nearDistance = 10.0f;
	public float farDistance = 20.0f;
	public float height = 5.0f;
	public float damping = 3.0f;
	
	void LateUpdate () 
	{
		float distance = farDistance;
		if(closeCamera)
			distance = nearDistance;
		
		Vector3 wantedPosition = target.position - target.forward * distance + Vector3.up * height;
		
		transform.position = Vector3.Lerp(transform.position, wantedPosition, damping * Time.deltaTime);
		transform.rotation = target.rotation;
	}
}
