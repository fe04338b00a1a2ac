/*
 * Applies the inspector-set sorting order to this object's renderer once, at start.
 */
using UnityEngine;

public class RenderOrder : MonoBehaviour {

	public int order;

	void Start () {
		renderer.sortingOrder = order; 
	}
}
