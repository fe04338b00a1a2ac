using System;
using UnityEngine;

public class MissionStatDialog : MonoBehaviour
{
    public event Action<GameObject> OnCompleteEvent;

    public void ShowCurrentObjective(string text)
    {
        GetComponent<TextMesh>().text = text;
    }

    /// <summary>
    /// Touching the dialog closes it and tells the listeners the mission text was read.
    /// </summary>
    void OnMouseDown()
    {
        SetActive(false);
        if (OnCompleteEvent != null)
        {
            OnCompleteEvent(gameObject);
        }
    }

    public void SetActive(bool isActive)
    {
        transform.gameObject.SetActive(isActive);
    }
}
