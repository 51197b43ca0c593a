/*
 * Adds logging helpers to ILog. Each message begins with the calling file name, line number and
 * member name, which the compiler fills in through caller-info attributes. Each helper builds that
 * prefix with BaseMessage, builds the body from text, data or an exception, and passes the joined
 * string to the matching ILog method. Data objects become indented JSON through one shared
 * serializer setup, and byte arrays become hex.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Resto.Front.Api.ECRCommXPlugin.Extensions;

internal static class PluginLog
{
    private const string StartFunction = "Start";
    private const string FinishFunction = "Finish";

    /// <summary>
    /// Shared by every call. Loop handling is set to Ignore so objects that refer back to
    /// themselves still serialize, and enums are written by name rather than number.
    /// </summary>
    private static readonly JsonSerializerSettings _jsonSerializerSettings =
        new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Formatting = Formatting.Indented,
            Converters = new List<JsonConverter>(1) { new StringEnumConverter() }
        };

    /// <summary>
    /// Callers pass at most text and data. The last three parameters are filled in by the compiler
    /// with the caller's member name, line and file. Passing them explicitly overrides that.
    /// </summary>
    public static void StartMethod(
        this ILog log,
        string text = "",
        object data = null,
        [CallerMemberName] string functionName = "",
        [CallerLineNumber] long lineNumber = 0,
        [CallerFilePath] string filename = "")
    {
        LogMessage(BaseMessage(functionName, lineNumber, filename), Message(StartFunction, text, data), log.Info);
    }

    public static void FinishMethod(
        this ILog log,
        string text = "",
        object data = null,
        [CallerMemberName] string functionName = "",
        [CallerLineNumber] long lineNumber = 0,
        [CallerFilePath] string filename = "")
    {
        LogMessage(BaseMessage(functionName, lineNumber, filename), Message(FinishFunction, text, data), log.Info);
    }

    public static void DebugInfo(
        this ILog log,
        string text = "",
        object data = null,
        [CallerMemberName] string functionName = "",
        [CallerLineNumber] long lineNumber = 0,
        [CallerFilePath] string filename = "")
    {
        // Unlike Start and Finish, the data here always goes through JSON, even for byte arrays.
        LogMessage(BaseMessage(functionName, lineNumber, filename), $"{text}:{Serialize(data)}", log.Info);
    }

    public static void DebugWarn(
        this ILog log,
        string text = "",
        object data = null,
        [CallerMemberName] string functionName = "",
        [CallerLineNumber] long lineNumber = 0,
        [CallerFilePath] string filename = "")
    {
        LogMessage(BaseMessage(functionName, lineNumber, filename), $"{text}:{Serialize(data)}", log.Warn);
    }

    public static void DebugError(
        this ILog log,
        string text,
        Exception ex,
        [CallerMemberName] string functionName = "",
        [CallerLineNumber] long lineNumber = 0,
        [CallerFilePath] string filename = "")
    {
        LogMessage(BaseMessage(functionName, lineNumber, filename), $"{text}: ERROR: {ex.Message}{Environment.NewLine}{ex.InnerException?.Message}" +
                                                                    $"{Environment.NewLine} StackTrace: {ex?.StackTrace}", log.Error);
    }

    /// <summary>
    /// Same layout as the overload above it, without a leading text.
    /// </summary>
    public static void DebugError(
        this ILog log,
        Exception ex,
        [CallerMemberName] string functionName = "",
        [CallerLineNumber] long lineNumber = 0,
        [CallerFilePath] string filename = "")
    {
        LogMessage(BaseMessage(functionName, lineNumber, filename), $"ERROR: {ex.Message}{Environment.NewLine}{ex.InnerException?.Message}  {Environment.NewLine}     StackTrace: {ex?.StackTrace}", log.Error);
    }

    /// <summary>
    /// A call that passes a string and an uncast null binds to the Exception overload, because
    /// Exception is the more specific type. Callers cast null to object to reach this overload, as
    /// ReceiptPrintHelper does.
    /// </summary>
    public static void DebugError(
        this ILog log,
        string errorText = "",
        object data = null,
        [CallerMemberName] string functionName = "",
        [CallerLineNumber] long lineNumber = 0,
        [CallerFilePath] string filename = "")
    {
        LogMessage(BaseMessage(functionName, lineNumber, filename), $"{errorText}: ERROR: {errorText}:{Serialize(data)}", log.Error);
    }

    /// <summary>
    /// Null gives an empty string. Otherwise the JSON starts on a new line so that it sits below
    /// the log prefix.
    /// </summary>
    private static string Serialize(object data)
    {
        if (data is null)
        {
            return string.Empty;
        }

        return $"\n{JsonConvert.SerializeObject(data, _jsonSerializerSettings)}";
    }

    private static void LogMessage(string baseMessage, string content, Action<string> logMethod)
    {
        // A null log method means the message is silently dropped.
        logMethod?.Invoke(baseMessage + " :: " + content);
    }

    private static string BaseMessage(string functionName, long lineNumber, string filename)
    {
        return $"(File: {Path.GetFileName(filename)}, line {lineNumber}), Function:: {functionName}";
    }

    private static string Message(string function, string text, object data)
    {
        var recordData = string.Empty;
        if (data is not null)
        {
            // A byte array is shown as hex pairs separated by spaces, so {0x0A, 0xFF} becomes "0A
            // FF". Any other object is shown with its type name and its JSON.
            recordData = data switch
            {
                byte[] bytes => BitConverter.ToString(bytes).Replace('-', ' '),
                _ => $"{data.GetType()} is:{Serialize(data)}"
            };
        }

        // With no text and no data, the result is "Start:: : ".
        return function + ":: " + text + ": " + recordData;
    }
}
