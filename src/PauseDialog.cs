/*
 * Start finds the three button children by name and stores them for other scripts, with the
 * "MenuButton" child kept as HomeButton; SetActive shows or hides the whole dialog.
 */
using UnityEngine;

public class PauseDialog : MonoBehaviour
{
    public DialogButton ResumeButton;
    public DialogButton RestartButton;
    public DialogButton HomeButton;

    void Start()
    {
        ResumeButton = transform.FindChild("ResumeButton").GetComponent<DialogButton>();
        RestartButton = transform.FindChild("RestartButton").GetComponent<DialogButton>();
        HomeButton = transform.FindChild("MenuButton").GetComponent<DialogButton>();
    }

    public void SetActive(bool isActive)
    {
        transform.gameObject.SetActive(isActive);
    }
}
