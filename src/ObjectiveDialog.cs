/*
 * The dialog opens itself to show objective text on its own TextMesh; its child CrossButton, which
 * Start finds by name, hides the dialog again when touched.
 */
using UnityEngine;

public class ObjectiveDialog : MonoBehaviour
{
    public DialogButton CrossButton;

    void Start()
    {
        CrossButton = transform.FindChild("CrossButton").GetComponent<DialogButton>();
        CrossButton.TouchDown_Click_Event += CrossButtonClickListener;
    }

    public void SetText(string text)
    {
        SetActive(true);
        GetComponent<TextMesh>().text = text;
    }

    void CrossButtonClickListener(GameObject sender)
    {
        SetActive(false);
    }

    public void SetActive(bool isActive)
    {
        transform.gameObject.SetActive(isActive);
    }
}
