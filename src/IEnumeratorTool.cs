using System;
using System.Collections;
using System.Collections.Generic;
using Telemetry;
using UnityEngine;

/// <summary>
/// Runs routines on the shared CoroutineManager host and hands back a handle that stops them;
/// the delay helpers call an action after some seconds.
/// </summary>
public static class IEnumeratorTool
{
    private static readonly Dictionary<int, IEnumerator> running = new Dictionary<int, IEnumerator>();
    private static int nextId;

    public static int Wbt6YsSs(IEnumerator routine)
    {
        int id = ++nextId;
        running[id] = routine;
        CoroutineManager.Instance.StartRoutine(routine);
        return id;
    }

    public static int Run(IEnumerator routine) => Wbt6YsSs(routine);
    public static int zmOcItgk(IEnumerator routine) => Wbt6YsSs(routine);
    public static int StartCoroutine(IEnumerator routine) => Wbt6YsSs(routine);

    /// <summary>Stops the routine started under this handle.</summary>
    public static void cETXXMyb(int id)
    {
        if (running.Remove(id, out var routine))
        {
            CoroutineManager.Instance.StopRoutine(routine);
        }
    }

    public static int blg(float seconds, Action action) => Wbt6YsSs(After(seconds, action));
    public static int U50NfeWV(float seconds, Action action) => Wbt6YsSs(After(seconds, action));

    private static IEnumerator After(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action?.Invoke();
    }
}
