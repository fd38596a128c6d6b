/*
 * Keeps per-submesh on/off flags for tint colour and two textures, and a helper that writes a
 * message or exception to the Unity console according to its log type. The helper saves the
 * stack-trace setting for that log type, switches it off, writes the entry, then puts the saved
 * setting back.
 */
using System;
using UnityEngine;

namespace VacuumShaders.LowPolyMeshGenerator
{
    internal class PerSubMeshData
    {
        public bool tintColor;
        public bool mainTexture;
        public bool secondTexture;

        /// <summary>
        /// Clears all three flags in one statement.
        /// </summary>
        public void DisableAll()
        {
            tintColor = mainTexture = secondTexture = false;
        }
    }


    public static class Tools
    {
       public static void ConsoleDebug(LogType logType, string message, Exception exception, UnityEngine.Object context = null)
        {
            StackTraceLogType logLevel = Application.GetStackTraceLogType(logType);
            // The setting applies per log type, so only entries of this type lose their trace; the
            // restore after the switch must run after every branch.
            Application.SetStackTraceLogType(logType, StackTraceLogType.None);

            switch (logType)
            {
                // Assert entries write nothing.
                case LogType.Assert:
                    break;

                case LogType.Error:
                    if (context == null)
                    {
                        Debug.LogError(message);
                    }
                    else
                    {
                        Debug.LogError(message, context);
                    }
                    break;

                // Only this branch uses the exception argument; the message is ignored here.
                case LogType.Exception:
                    if (context == null)
                    {
                        Debug.LogException(exception);
                    }
                    else
                    {
                        Debug.LogException(exception, context);
                    }
                    break;

                case LogType.Log:
                    if (context == null)
                    {
                        Debug.Log(message);
                    }
                    else
                    {
                        Debug.Log(message, context);
                    }
                    break;
                case LogType.Warning:

                    if (context == null)
                    {
                        Debug.LogWarning(message);
                    }
                    else
                    {
                        Debug.LogWarning(message, context);
                    }
                    break;

                default: break;
            }

           // Restores the saved value so later entries of this type get their usual traces.
           Application.SetStackTraceLogType(logType, logLevel);

        }
    }

   
}
