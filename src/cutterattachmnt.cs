/*
 * Swaps Cutterbn for Cutter when a collider tagged "cutter" enters this trigger. Update also casts
 * a 70-unit ray along the object's local right axis. On hitting a collider tagged "cutter", it
 * only logs the hit and draws a debug line.
 */
using UnityEngine;

public class cutterattachmnt : MonoBehaviour {
	
	RaycastHit  hit;
	public GameObject Cutter;
	public GameObject Cutterbn;
	void Start () {
		
	}
	
	void Update () {
		
		Vector3 right = transform.TransformDirection(Vector3.right);
		if (Physics.Raycast(transform.position, right,out hit, 70)  && hit.collider.gameObject.tag=="cutter") {
			Debug.Log("RayCast Hit startPosition");
			Debug.DrawLine(transform.position, hit.point, Color.red);
		}
	}
	
	public void OnTriggerEnter (Collider collisionObject) {	
		Debug.Log("Trigger detected on cutter with object:"+collisionObject.transform.name+" and with tag:"+collisionObject.transform.tag);
		if(collisionObject.tag == "cutter"){ 
			Cutter.SetActive(true);
			Cutterbn.SetActive(false);
		}
	}
	
}
