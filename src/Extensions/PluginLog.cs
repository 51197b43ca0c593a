/*
 * Extension methods on ILog that prefix every message with the calling file name, line and member,
 * which the compiler fills in through the caller-info parameters at each call site. StartMethod
 * and FinishMethod log at Info with a Start or Finish tag. DebugInfo and DebugWarn log text plus
 * serialized data, and the DebugError overloads log exception details or text at Error. Every
 * route ends in LogMessage, which joins the prefix and the content with " :: ".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Resto.Front.Api.ECRCommXPlugin.Extensions
{
    static class PluginLog
    {
        private const string StartFunction = "Start";
        private const string FinishFunction = "Finish";

        /// <summary>
        /// Reference loops are skipped instead of throwing, output is indented, and enums are
        /// written by name.
        /// </summary>
        private static readonly JsonSerializerSettings _jsonSerializerSettings = new JsonSerializerSettings()
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Formatting = Formatting.Indented,
            Converters = new List<JsonConverter>(1) { new StringEnumConverter() }
        };

        /// <summary>
        /// Callers pass only text and data, because passing the caller-info arguments explicitly
        /// would replace the captured location. A call from GetSlip with no arguments logs "(File:
        /// Response.cs, line N), Function:: GetSlip :: Start:: : ".
        /// </summary>
        public static void StartMethod(this ILog log,
                                       string text = "",
                                       object data = null,
                                       [CallerMemberName] string functionName = "",
                                       [CallerLineNumber] long lineNumber = 0,
                                       [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), Message(StartFunction, text, data), log.Info);
        }

        public static void FinishMethod(this ILog log,
                                        string text = "",
                                        object data = null,
                                        [CallerMemberName] string functionName = "",
                                        [CallerLineNumber] long lineNumber = 0,
                                        [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), Message(FinishFunction, text, data), log.Info);
        }

        public static void DebugInfo(this ILog log,
                                     string text = "",
                                     object data = null,
                                     [CallerMemberName] string functionName = "",
                                     [CallerLineNumber] long lineNumber = 0,
                                     [CallerFilePath] string filename = "")
        {
            // Unlike StartMethod, the data is serialized without its type name, and null data
            // still leaves a trailing colon after the text.
            LogMessage(BaseMessage(functionName, lineNumber, filename), $"{text}:{Serialize(data)}", log.Info);
        }

        public static void DebugWarn(this ILog log,
                                     string text = "",
                                     object data = null,
                                     [CallerMemberName] string functionName = "",
                                     [CallerLineNumber] long lineNumber = 0,
                                     [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename), $"{text}:{Serialize(data)}", log.Warn);
        }

        /// <summary>
        /// ex must not be null, because ex.Message is read before the null-conditional StackTrace
        /// access. A missing inner exception leaves an empty line between the message and the stack
        /// trace. A call with a string and an exception binds here, because Exception is more
        /// specific than object.
        /// </summary>
        public static void DebugError(this ILog log,
                                      string text,
                                      Exception ex,
                                      [CallerMemberName] string functionName = "",
                                      [CallerLineNumber] long lineNumber = 0,
                                      [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename),
                       $"{text}: ERROR: {ex.Message}{Environment.NewLine}" +
                       $"{ex.InnerException?.Message}{Environment.NewLine}" +
                       $" StackTrace: {ex?.StackTrace}",
                       log.Error);
        }

        public static void DebugError(this ILog log,
                                      Exception ex,
                                      [CallerMemberName] string functionName = "",
                                      [CallerLineNumber] long lineNumber = 0,
                                      [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename),
                       $"ERROR: {ex.Message}{Environment.NewLine}" +
                       $"{ex.InnerException?.Message}" + "  " +
                       $"{Environment.NewLine}" + "     StackTrace: " +
                       $"{ex?.StackTrace}",
                       log.Error);
        }

        /// <summary>
        /// The text appears on both sides of ERROR, so errorText "x" with null data gives "x:
        /// ERROR: x:".
        /// </summary>
        public static void DebugError(this ILog log,
                                      string errorText = "",
                                      object data = null,
                                      [CallerMemberName] string functionName = "",
                                      [CallerLineNumber] long lineNumber = 0,
                                      [CallerFilePath] string filename = "")
        {
            LogMessage(BaseMessage(functionName, lineNumber, filename),
                       $"{errorText}: ERROR: {errorText}:{Serialize(data)}",
                       log.Error);
        }

        #region Private Helpers
        /// <summary>
        /// Returns an empty string for null, otherwise a newline followed by the indented JSON, so
        /// the data starts on its own line.
        /// </summary>
        private static string Serialize(object data)
        {
            if (data == null)
            {
                return string.Empty;
            }

            return  $"\n{JsonConvert.SerializeObject(data, _jsonSerializerSettings)}";
        }

        private static void LogMessage(string baseMessage, string content, Action<string> logMethod)
        {
            // A null log delegate drops the message without any output.
            logMethod?.Invoke(baseMessage + " :: " + content);
        }

        private static string BaseMessage(string functionName, long lineNumber, string filename)
        {
            // Only the file name of the compile-time source path is kept; its directories are
            // dropped.
            return $"(File: {Path.GetFileName(filename)}, line {lineNumber}), Function:: {functionName}";
        }

        private static string Message(string function, string text, object data)
        {
            string dataString = string.Empty;
            if (data != null)
            {
                // Byte arrays are logged as space-separated hex pairs, so {0x1A, 0x02} gives "1A
                // 02". Other objects show their full type name followed by their JSON.
                dataString = data is byte[] bytes
                                 ? BitConverter.ToString(bytes).Replace('-', ' ')
                                 : $"{data.GetType()} is:{Serialize(data)}";
            }

            return $"{function}:: {text}: {dataString}";
        }
        #endregion Private Helpers
    }
}
