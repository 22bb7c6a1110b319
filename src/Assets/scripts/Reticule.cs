/*
 * Moves a floor marker to where the mouse ray hits, clamped to a rectangle, and hides the system
 * cursor while the marker stays inside it. Over a stunned enemy it records the hit in dragObject
 * and sets lockedOn, while hovering the player or any other surface clears the lock.
 */
using UnityEngine;

public class Reticule : MonoBehaviour {
	
	public GameObject floor;
	private Vector3 reticulePosition;
	
	public float leftBound;
	public float rightBound;
	public float upperBound;
	public float lowerBound;
	
	public bool lockedOn = false;
	public RaycastHit dragObject;
	
	// Use this for initialization
	void Start () {
		// Only x and z are replaced later, so y stays at 0.03 just above the floor's origin.
		reticulePosition = floor.transform.position;
		reticulePosition.y = 0.03f;	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Screen.showCursor) Screen.showCursor = false;
		
		// Raymath - track a point on the floor that the mouse will point to.
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// When nothing is hit within 100 units, the reticule keeps its last position.
		if (Physics.Raycast(ray,out hit, 100))
		{
			
						
			// Without stun/magnet, move fixed point
			if (hit.collider.tag == "Player") {
				reticulePosition.x = hit.point.x;
				reticulePosition.z = hit.point.z;
				Unlock();
			}
			
			// If stunned enemy
			else if (hit.collider.tag == "Enemy") {
				Enemy enemyScript = hit.collider.GetComponent<Enemy>();
				// A non-stunned enemy under the mouse leaves the reticule where it was.
				if (enemyScript.state == Enemy.State.Stunned) {
					if (lockedOn == false) {
						dragObject = hit;
						lockedOn = true;
					}
					// The enemy is moved to Ignore Raycast for a second cast, so the point comes
					// from whatever lies behind it; its own layer is then restored from mask.
					enemyScript.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
					RaycastHit hit2;
					Ray ray2 = Camera.main.ScreenPointToRay(Input.mousePosition);
					if (Physics.Raycast(ray2,out hit2, 100))
					{
						reticulePosition.x = hit2.point.x;
						reticulePosition.z = hit2.point.z;
					}
			enemyScript.gameObject.layer = enemyScript.mask;
				}
			}
			else {
				reticulePosition.x = hit.point.x;
				reticulePosition.z = hit.point.z;
				Unlock();
			}


			// Clamping shows the cursor again, and Update hides it at the start of the next frame.
			if (reticulePosition.x < leftBound) {
				reticulePosition.x = leftBound;
				Screen.showCursor = true;
			}
			else if (reticulePosition.x > rightBound) {
				reticulePosition.x = rightBound;
				Screen.showCursor = true;
			}
			if (reticulePosition.z > upperBound) {
				reticulePosition.z = upperBound;
				Screen.showCursor = true;
			}
			else if (reticulePosition.z < lowerBound) {
				reticulePosition.z = lowerBound;
				Screen.showCursor = true;
			}
		
			// While the game is paused, the reticule stays put and the cursor is shown.
			if (!Interface.isPaused) {
				transform.position = reticulePosition;
			}
			else {
				Screen.showCursor = true;
			}
		}
	}
	
	
	void Unlock() {
		lockedOn = false;
	}
}
