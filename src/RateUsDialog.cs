/*
 * Shows or hides the two buttons of a rate-us dialog, which Start looks up by child name. Disable
 * and Enable skip any button reference that is null, while SetActive toggles the whole dialog
 * object.
 */
using UnityEngine;

public class RateUsDialog : MonoBehaviour
{
	public DialogButton RateUsButton;
	public DialogButton RateLaterButton;
	
	void Start ()
	{
		RateUsButton = transform.FindChild("RateButton").GetComponent<DialogButton>();
		RateLaterButton = transform.FindChild("RateLaterButton").GetComponent<DialogButton>();
	}
	public void Disable()
	{
		if(RateUsButton) {
			RateUsButton.SetActive(false);
		}
		if(RateLaterButton) {
			RateLaterButton.SetActive(false);
		}
	}
	
	public void Enable()
	{
		if(RateUsButton) {
			RateUsButton.SetActive(true);
		}
		if(RateLaterButton) {
			RateLaterButton.SetActive(true);
		}
	}
	public void SetActive(bool isActive) {
		transform.gameObject.SetActive(isActive);
	}
}
