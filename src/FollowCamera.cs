/*
 * Keeps the camera at the offset from target captured in Start, swinging it around the target's
 * yaw plus yInc. It eases toward that angle at a rate set by damping and always looks at the
 * target.
 */
using UnityEngine;
using System.Collections;

public class FollowCamera : MonoBehaviour
{
	public GameObject target;
	public float damping = 1;
	Vector3 offset;
	int yInc;
	public bool isDied;
	// Use this for initialization
	void Start ()
	{
		offset = target.transform.position - transform.position; 

	}
	IEnumerator WaitAndAssign ()
	{
		yield return new WaitForSeconds (0.1f);
		// Re-targets the first car controller found and captures the offset again from the current
		// positions.
		target = FindObjectOfType<RCCCarControllerV2> ().gameObject;
		offset = target.transform.position - transform.position; 
	}
	void Update ()
	{
		float currentAngle = transform.eulerAngles.y;
		float desiredAngle = target.transform.eulerAngles.y + yInc;
		float angle = Mathf.LerpAngle (currentAngle, desiredAngle, Time.deltaTime * damping);

		Quaternion rotation = Quaternion.Euler (0, angle, 0);

		transform.position = target.transform.position - rotation * offset;
		transform.LookAt (target.transform);
	}
	public void CameraInc ()
	{
		// Each call adds a quarter turn, so the camera eases round to a view 90 degrees further
		// around the car.
		yInc += 90;
		
	}
}
