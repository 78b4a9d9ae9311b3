using UnityEngine;

public class RotateSelectionCars : MonoBehaviour {

	public float rotationValue;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns rotationValue degrees per frame, so spin speed depends on frame rate.
		transform.Rotate (0, rotationValue, 0);
	}
}
