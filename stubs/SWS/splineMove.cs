// Small working replacement for the waypoint mover on each civilian: it walks its object from waypoint
// to waypoint at its speed, facing the way it goes, and loops round the path.
using System;
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float speed = 1;
        int next, step = 1;
        bool stopped;

        void Update()
        {
            if (stopped || waypoints == null || waypoints.Length == 0)
                return;
            Vector3 way = waypoints[next] - transform.position;
            float reach = speed * Time.deltaTime;
            if (way.magnitude <= reach)
            {
                transform.position = waypoints[next];
                next = (next + step + waypoints.Length) % waypoints.Length;
                return;
            }
            transform.eulerAngles = new Vector3(0, (float)(Math.Atan2(way.x, way.z) * 180 / Math.PI), 0);
            transform.position += way * (reach / way.magnitude);
        }

        /// <summary>Halts the walk for good.</summary>
        public void Stop() => stopped = true;

        /// <summary>Walks back the way it came.</summary>
        public void Reverse()
        {
            step = -step;
            next = (next + step + waypoints.Length) % waypoints.Length;
        }
    }
}
