/*
 * Triggers Game.CycleAction about every 500 ms of real time, checked once per frame; the stopwatch
 * restarts from zero on each trigger, so any overshoot past 500 ms is dropped.
 */
using System.Diagnostics;
using UnityEngine;

public class CycleClock : MonoBehaviour
{
    private const long EVENT_RATE = 500;
    private Stopwatch stopwatch;

	private void Start ()
    {
        stopwatch = new Stopwatch();
        stopwatch.Start();
	}

    private void Update()
    {
        if (stopwatch.ElapsedMilliseconds >= EVENT_RATE)
        {
            stopwatch.Reset();
            stopwatch.Start();
            Game.GetInstance().CycleAction();
        }
    }
}
