using UnityEngine;

public class BasePoint : MonoBehaviour
{
    // The point's tagging number, set on it in the scene.
    public int tagging;

    public virtual int GetTagging()
    {
        return tagging;
    }
}
