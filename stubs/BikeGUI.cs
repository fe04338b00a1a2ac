// Stand-in of the bike kit's on-screen controls (not the kit): the scripts only switch it with
// enabled.
using UnityEngine;

public class BikeGUI : MonoBehaviour
{
}
