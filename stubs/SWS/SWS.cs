// Stand-in for the waypoint system (SWS): a path of waypoints and a mover's settings. The stand-in
// moves nothing. It is not the waypoint system's code.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;

        public Transform GetWaypoint(int index) => waypoints[index];
    }

    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float sizeToAdd;
        public bool reverse;
    }
}
