using UnityEngine;

public class free4mode : MonoBehaviour {
	public static int reset=0;
	// Use this for initialization
	void Start () {
		// Stores level 0 on every Start, overwriting any saved level.
		PlayerPrefs.SetInt("level",0);
		PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
