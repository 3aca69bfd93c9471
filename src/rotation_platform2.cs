/*
 * After a Player-tagged collider enters its trigger, spins this object about z at speed_rotation
 * degrees per second, backward unless right_rot is set.
 */
using UnityEngine;

public class rotation_platform2 : MonoBehaviour {

	public float speed_rotation; 
	public bool right_rot;
	public bool static_rot;

	private bool collider_move;

	// Use this for initialization
	void Start () {

		// Only static_rot objects rotate in Update, and they are made kinematic so physics does
		// not move them.
		if (static_rot) 
		{
			rigidbody.isKinematic = true;
		}
	}
	
	// Update is called once per frame
	void Update () {

	if (static_rot && collider_move){
			if (!right_rot) {
				transform.Rotate(Vector3.back * (Time.deltaTime * speed_rotation));
				}
			else
				transform.Rotate(Vector3.forward * (Time.deltaTime * speed_rotation));

		}
	}

	void OnTriggerEnter(Collider col){
			if (col.tag == "Player"){
			collider_move = true;
		}
	}
}
