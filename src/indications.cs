using UnityEngine;

/// <summary>
/// All lifecycle methods are empty, so this component does nothing at runtime.
/// </summary>
public class indications : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
