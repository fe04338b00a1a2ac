using UnityEngine;

public class helpfunctions : MonoBehaviour {
	public GameObject objective;
	public GameObject hud;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// OnMouseDown needs a collider on this object. A click hides the HUD and shows the objective.
	/// </summary>
	void OnMouseDown() {
		hud.SetActive(false);
		objective.SetActive(true);
	}
}
