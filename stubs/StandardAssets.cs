// Stand-in for Unity's standard assets (not the assets themselves): the waypoint circuit the AI
// cars drive and the smooth-follow camera, with only the members the scripts use.
using UnityEngine;

public class WaypointCircuit : MonoBehaviour
{
    [System.Serializable]
    public class WaypointList
    {
        public Transform[] items;
    }

    public WaypointList waypointList;
    public bool moveForwardAI = true;
}

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour { }
}
