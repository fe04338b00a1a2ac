using UnityEngine;

public class Ring : MonoBehaviour
{
	/// <summary>
	/// The bike passing through counts the ring under its own tag; levels.Update completes the
	/// level on these counts. Deactivating the ring makes each one count only once.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if (collider.transform.tag == "bike")
		{
			switch (transform.tag)
			{
			case "circle":
				GameConstants.circlevalue++;
				break;
			case "square":
				GameConstants.squarevalue++;
				break;
			case "pentagon":
				GameConstants.pentagonvalue++;
				break;
			case "fire":
				GameConstants.firevalue++;
				break;
			}
			gameObject.SetActive(false);
		}
	}
}
