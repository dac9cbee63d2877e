using System;
using System.IO;

namespace GLEngine
{
/// <summary>
/// Appends time-stamped lines to LogFileName.
/// </summary>
public static class Logger
{
    //----- Properties
    public static string LogFileName { get; set; }

    //----- Methods
    public static void WriteToLog(string message)
    {
        File.AppendAllText(LogFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
    } // WriteToLog()

    /// <summary>
    /// Exception.ToString() holds the type, the message and the stack trace.
    /// </summary>
    public static void WriteToLog(string message, Exception ex)
    {
        WriteToLog(message + ": " + ex);
    } // WriteToLog()
} // class Logger
}
