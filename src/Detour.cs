/*
 * Moves the waypoints under the first child of RoadObject between two layouts. OnEnable resets
 * them to the ClassicPath positions, names the road "Straight" and starts a polling loop. While
 * StopArea reports the bus, the loop copies the DetourPath positions and renames the road "Left";
 * after the bus leaves, it copies the classic positions back. Child i of the road takes child i of
 * each path, so both path objects need at least as many children as the road.
 */
using System.Collections;
using UnityEngine;

public class Detour : MonoBehaviour
{
    public PassengersSystem.CheckBusStop StopArea;
    public UnityEngine.GameObject RoadObject;
    public UnityEngine.GameObject ClassicPath;
    public UnityEngine.GameObject DetourPath;

    UnityEngine.GameObject CurrentRoad;
    Coroutine updateRoutine;

    void OnEnable()
    {
        CurrentRoad = RoadObject.transform.GetChild(0).gameObject;
        CurrentRoad.name = "Straight";

        for (int i = 0; i < CurrentRoad.transform.childCount; i++)
        {
            CurrentRoad.transform.GetChild(i).transform.position = ClassicPath.transform.GetChild(i).transform.position;
        }
        updateRoutine = StartCoroutine(CoroutineUpdate());
    }

    /// <summary>
    /// OnEnable restarts the loop and resets the classic layout, so disabling mid-detour leaves the
    /// waypoints where they were until then.
    /// </summary>
    private void OnDisable()
    {
        if (updateRoutine != null)
        {
            StopCoroutine(updateRoutine);
        }
    }

    IEnumerator CoroutineUpdate()
    {
        while (true)
        {
            // Only the first waypoint is compared to tell which layout is active. Detoured with no
            // bus restores the classic layout and waits 3.5 s; not detoured with no bus just waits
            // 0.5 s.
            if (CurrentRoad.transform.GetChild(0).transform.position != DetourPath.transform.GetChild(0).transform.position)
            {
                if (StopArea.busHere)
                {
                    DoDetour(true);
                    yield return new WaitForSeconds(3f);
                }
            }
            else if (StopArea.busHere)
            {
                yield return new WaitForSeconds(3f);
            }
            else if (!StopArea.busHere)
            {
                DoDetour(false);
                yield return new WaitForSeconds(3f);
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    void DoDetour(bool BusHere)
    {
        if (BusHere)
        {
            CurrentRoad.name = "Left";

            for (int i = 0; i < CurrentRoad.transform.childCount; i++)
            {
                CurrentRoad.transform.GetChild(i).transform.position = DetourPath.transform.GetChild(i).transform.position;
            }
        }
        else
        {
            CurrentRoad.name = "Straight";

            for (int i = 0; i < CurrentRoad.transform.childCount; i++)
            {
                CurrentRoad.transform.GetChild(i).transform.position = ClassicPath.transform.GetChild(i).transform.position;
            }
        }
    }
}
