using UnityEngine;

/// <summary>
/// The objective board; objectivedisable writes the level's objective on its TextMesh.
/// </summary>
public class Objectives : MonoBehaviour
{
    public string GetObjectiveTitle()
    {
        return GetComponent<TextMesh>().text;
    }
}
