/*
 * Spins this object about z by speed degrees each frame, reversed by reverse_direction.
 */
using UnityEngine;

public class rotate_wheel : MonoBehaviour {
	
	public float speed;
	public bool reverse_direction;
	
	void Start () {
		
	}
	
	void Update () {
		if (!reverse_direction) {
			transform.Rotate (0, 0, speed);
		} else {
			transform.Rotate (0, 0, -speed);
		}
	}
}
