/*
 * Draws editor gizmos for the waypoint layout under this object. Each active child whose name
 * lacks Ped is a route drawn in its own color, topped by an optional sphere; its grandchildren
 * that have children get a cube and a line to their first child, and those children are then
 * linked in order.
 */
using UnityEngine;

namespace AI.Road
{
	public class CrossroadDebugLines : MonoBehaviour
    {
        [SerializeField]
        private bool drawLineSphere = true;

        private bool drawWhenSelected;

        private void OnDrawGizmosSelected()
        {
            if (drawWhenSelected)
                DrawLines();
        }

        /// <summary>
        /// With drawWhenSelected false, the lines are drawn all the time, not only while the object
        /// is selected.
        /// </summary>
        private void OnDrawGizmos()
        {
            if (!drawWhenSelected)
                DrawLines();
        }

        private void DrawLines()
        {
            int childCount = transform.childCount;

            for (int j = 0; j < childCount; j++)
            {
                // Colors repeat every 8 children: child 9 gets 9 % 8 = 1, blue, the same as child
                // 1.
                Gizmos.color = GetColor(j);
                Transform child = transform.GetChild(j);

                if (child.gameObject.activeSelf && !child.name.Contains("Ped"))
                {
                    if (drawLineSphere)
                    {
                        Vector3 sphereVector = child.position;
                        // The sphere is drawn 1 unit above the route object's position.
                        ++sphereVector.y;
                        Gizmos.DrawSphere(sphereVector, 0.4f);
                    }

                    int childChildCount = child.childCount;

                    for (int i = 0; i < childChildCount; i++)
                    {
                        Transform child1 = child.GetChild(i);
                        int childChild1Count = child1.childCount;
 
                        if (childChild1Count > 0)
                        {
                            Vector3 pos = child1.position;
                            Gizmos.DrawCube(pos, new Vector3(0.3f, 0.3f, 0.3f));
                            // Example: a grandchild with points A, B and C gets a cube at itself
                            // and lines from itself to A, then A to B and B to C in the loop
                            // below.
                            Gizmos.DrawLine(pos, child1.GetChild(0).position);
                        }

                        for (int k = 0; k < childChild1Count - 1; k++)
                        {
                            Transform childChild1 = child1.GetChild(k);
                            Transform nextChildChild1 = child1.GetChild(k + 1);
                            Gizmos.DrawLine(childChild1.position, nextChildChild1.position);
                        }
                    }
                }
            }
        }

        private Color GetColor(int num)
        {
            switch (num % 8)
            {
                case 0: return Color.red;
                case 1: return Color.blue;
                case 2: return Color.white;
                case 3: return Color.yellow;
                case 4: return Color.cyan;
                case 5: return Color.magenta;
                case 6: return Color.gray;
                default: return Color.green;
            }
        }
    }
}
