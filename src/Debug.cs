/*
 * Wraps UnityEngine.Debug under the same name so that logging and drawing calls are compiled out
 * unless the ENABLE_LOG symbol is defined. Because of Conditional, both the call and the
 * evaluation of its arguments vanish from callers.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public static class Debug
{
 
    /// <summary>
    /// This member is not conditional, so it still works when ENABLE_LOG is off.
    /// </summary>
    public static Boolean isDebugBuild
    {
        get
        {
            return UnityEngine.Debug.isDebugBuild;
        }
    }

    [Conditional("ENABLE_LOG")]
    public static void Log(object message)
    { 
        UnityEngine.Debug.Log(message);
    }

    [Conditional("ENABLE_LOG")]
    public static void Log(object message, UnityEngine.Object context)
    {
        UnityEngine.Debug.Log(message, context);
    }

    [Conditional("ENABLE_LOG")]
    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }
    [Conditional("ENABLE_LOG")]
    public static void LogError(object message, UnityEngine.Object context)
    {
        UnityEngine.Debug.LogError(message, context);
    }

    [Conditional("ENABLE_LOG")]
    public static void LogWarning(object message)
    {
        // The message is passed on as a string via ToString.
        UnityEngine.Debug.LogWarning(message.ToString());
    }
    [Conditional("ENABLE_LOG")]
    public static void LogWarning(object message, UnityEngine.Object context)
    {
        UnityEngine.Debug.LogWarning(message.ToString(), context);
    }

    [Conditional("ENABLE_LOG")]
    public static void DrawLine(Vector3 start, Vector3 end, Color? color = null, float duration = 0.0f, bool depthTest = true)
    {
        // Color defaults to white when none is given.
        UnityEngine.Debug.DrawLine(start, end, color ?? Color.white, duration, depthTest);
    }

    [Conditional("ENABLE_LOG")]
    public static void DrawRay(Vector3 start, Vector3 dir, Color? color = null, float duration = 0.0f, bool depthTest = true)
    {
        UnityEngine.Debug.DrawRay(start, dir, color ?? Color.white, duration, depthTest);
    }

    [Conditional("ENABLE_LOG")]
    public static void Assert(bool condition)
    {
        // Throws a plain Exception rather than logging, and like the other members it disappears
        // without ENABLE_LOG.
        if (condition == false)
            throw new Exception();
    }
}
