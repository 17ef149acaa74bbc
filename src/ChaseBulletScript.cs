/*
 * Steers its object toward target: each ChasingTarget call starts a coroutine that turns the
 * object partway toward the target and moves it forward, then waits 0.2 seconds and ends.
 */
using UnityEngine;
using System.Collections;

public class ChaseBulletScript : MonoBehaviour {

	public Transform target;
	public float moveSpeed;
	public float rotSpeed;
	
	public void ChasingTarget() { StartCoroutine (ChasingClass()); }
	
	IEnumerator ChasingClass() {
		float real_time =0.0f;
		
		real_time += Time.deltaTime;
		
		if (target != null) {
			var lookPos = target.position - transform.position;
			
			var rotMul = Quaternion.LookRotation (lookPos);
			// rotSpeed*deltaTime is the slerp fraction; at 1 or more the object faces the target
			// at once.
			var rotSlerp = Quaternion.Slerp (transform.rotation, rotMul, rotSpeed * Time.deltaTime);
			
			transform.rotation = rotSlerp;
			transform.Translate(new Vector3 (0, 0, 1) * moveSpeed * Time.deltaTime);
		}
		
		if (target == null) {
			yield break;
		}
		yield return new WaitForSeconds (0.2f);
	}
}
