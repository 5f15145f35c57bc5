// Stand-in for the HUD radar component on the lion: nothing is drawn; the scripts only switch it off and on.
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
}
