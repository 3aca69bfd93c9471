/*
 * Moves this object between two points with MoveTowards at move_speed units per second, starting
 * at once if move is set, otherwise when a Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class move_platform2 : MonoBehaviour {


	public float move_speed; 
	public bool move;
	public bool one_way;
	public GameObject point_move_1;
	public GameObject point_move_2;

	private int pos = 0;
	private bool detection = false;

	void Start () {
	
		if (move) {
			detection = true;
		}
	}

	
	void Update () {

		if (detection) {

			// pos 0 heads to point_move_2 and pos 1 to point_move_1; arriving within 0.1 flips it,
			// but one_way stays at point_move_2.
			if (pos == 0) {
				this.transform.position = Vector3.MoveTowards(this.transform.position, point_move_2.transform.position, move_speed * Time.deltaTime);
			   if (!one_way && Vector3.Distance(this.transform.position, point_move_2.transform.position) <= 0.1) 
				  {
						pos = 1;
					}
				} 
				else 
				{
			  			this.transform.position = Vector3.MoveTowards(this.transform.position, point_move_1.transform.position, move_speed * Time.deltaTime);
			   				if (Vector3.Distance(this.transform.position, point_move_1.transform.position) <= 0.1) {
							pos = 0;
						}
				}
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.tag == "Player"){
			detection = true;
		}
	}
}
