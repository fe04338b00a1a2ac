/*
 * An ordered array of node transforms for a follower, plus a circular flag.
 */
using UnityEngine;

public class PathWay : MonoBehaviour
{
    public Transform[] nodes;
    public bool isCircular;
}
