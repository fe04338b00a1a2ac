/*
 * Spins the object 0.5 degrees per frame around Y while enabledRotation is true.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour {

	public bool enabledRotation=true;
	void Start () {
	
	}

	void Update () {
		if(enabledRotation)
		{
			transform.Rotate (0, 0.5f, 0);
		}
	}
}
