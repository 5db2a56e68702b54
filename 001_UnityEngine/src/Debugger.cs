/*
 * Routes every log call to Unity's console. Log and LogDebug both go to Debug.Log, while warnings
 * and errors go to their own levels. Each format overload first passes through Format.
 */
using UnityEngine;

/// <summary>
/// The game's log: a message, or a format string with its arguments, to Unity's console.
/// </summary>
public static class Debugger
{
    static string Format(string format, object[] args)
    {
        // With null or no arguments the format string is returned as written, so a message that
        // contains braces, such as "{0}", is logged as it stands instead of making string.Format
        // throw for the missing argument.
        return args == null || args.Length == 0 ? format : string.Format(format, args);
    }

    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void Log(string format, params object[] args)
    {
        Debug.Log(Format(format, args));
    }

    public static void LogDebug(object message)
    {
        Debug.Log(message);
    }

    public static void LogDebug(string format, params object[] args)
    {
        Debug.Log(Format(format, args));
    }

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarning(string format, params object[] args)
    {
        Debug.LogWarning(Format(format, args));
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void LogError(string format, params object[] args)
    {
        Debug.LogError(Format(format, args));
    }
}
