using System;
using UnityEngine;

public class DialogButton : MonoBehaviour
{
    public event Action<GameObject> TouchDown_Click_Event;
    private Vector3 startPosition;

    void Awake()
    {
        // Where the button stands when the scene starts; Reset puts it back there.
        startPosition = transform.position;
    }

    void OnMouseDown()
    {
        if (TouchDown_Click_Event != null)
        {
            TouchDown_Click_Event(gameObject);
        }
    }

    public void SetActive(bool isActive)
    {
        transform.gameObject.SetActive(isActive);
    }

    public void Reset()
    {
        transform.position = startPosition;
    }
}
