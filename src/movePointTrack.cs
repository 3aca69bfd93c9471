/*
 * Moves this object up then down along y at speedMovePoint/10 units per second, switching
 * direction every timeMovePoint seconds.
 */
using UnityEngine;

public class movePointTrack : MonoBehaviour {
	public float speedMovePoint;
	public float timeMovePoint;
	private float timeMovePointCopy;
	private bool reverse;
	void Start () {
		reverse = false;
		timeMovePointCopy = timeMovePoint;
	}
	
	/// <summary>
	/// Both branches can run in one frame, so a switch moves back at once. With speed 20 and time 3
	/// it rises 6 units, then falls 6.
	/// </summary>
	void Update () {
		if (!reverse) {
			transform.position = new Vector3(transform.position.x, transform.position.y + Time.deltaTime * (speedMovePoint/10), transform.position.z);
			timeMovePoint -= Time.deltaTime;
			if (timeMovePoint <= 0) {
				reverse = true;
				timeMovePoint = timeMovePointCopy;
			}
		}
		if (reverse) {
			transform.position = new Vector3(transform.position.x, transform.position.y - Time.deltaTime * (speedMovePoint/10), transform.position.z);
			timeMovePoint -= Time.deltaTime;
			if (timeMovePoint <= 0) {
				reverse = false;
				timeMovePoint = timeMovePointCopy;
			}
		}
	}
}
