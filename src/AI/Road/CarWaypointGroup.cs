/*
 * Tracks how many cars occupy each lane of a waypoint group. Start counts the children whose names
 * contain 0 and makes one occupancy counter per lane; EnterLine and LeaveLine adjust them by
 * 1-based lane number, and GetRandomFreeLine returns the child named 0 followed by a free lane's
 * number. IsFree is a separate flag that TagBlink clears for blinkIsFreeTime seconds.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

namespace AI.Road
{
    public class CarWaypointGroup : MonoBehaviour
    {
        [SerializeField]
        private float blinkIsFreeTime = 4;
        
        private int[] lines;
        
        public bool IsFree { get; private set; } = true;

        public GameObject GetRandomFreeLine()
        {
            // Starts at a random lane and walks forward with wraparound, testing each lane once
            // and treating a count at or below zero as free. Example: with 3 lanes and a start of
            // 2 the order is 2, 0, 1; if lane 0 is the first free one, the child named 01 is
            // returned.
            int randLineNum = Random.Range(0, lines.Length);
            int i = 0;
            
            while (i < lines.Length)
            {
                if (lines[randLineNum] <= 0)
                    return GetChildGameObject(randLineNum + 1);
                
                i++;

                if (randLineNum == lines.Length - 1)
                    randLineNum = 0;
                else
                    randLineNum++;
            }

            return null;
        }

        public bool ContainsFreeLine()
        {
            // Here only a count of exactly zero is free; before Start has filled lines the answer
            // is false.
            return lines != null && lines.Count(l => l == 0) > 0;
        }

        public void EnterLine(int lineNumber)
        {
            ChangeLineNumber(lineNumber - 1, 1);
        }

        public void LeaveLine(int lineNumber)
        {
            ChangeLineNumber(lineNumber - 1, -1);
        }

        public void TagBlink()
        {
            StartCoroutine(IsFreeBlink());
        }

        private void Start()
        {
            int lineCount = 0;

            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).name.Contains("0"))
                    lineCount++;
            }

            lines = new int[lineCount];
        }

        private void ChangeLineNumber(int lineNumber, int num)
        {
            if (lineNumber < 0 || lineNumber >= lines.Length)
                return;
            
            lines[lineNumber] += num;
        }

        private IEnumerator IsFreeBlink()
        {
            IsFree = false;
            yield return new WaitForSeconds(blinkIsFreeTime);
            IsFree = true;
        }

        private GameObject GetChildGameObject(int num)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).name.Equals("0" + num))
                    return transform.GetChild(i).gameObject;
            }

            return null;
        }

        private void OnDestroy()
        {
            StopAllCoroutines();
        }
    }
}
