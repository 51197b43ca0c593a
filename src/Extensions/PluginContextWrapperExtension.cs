/*
 * Works out the path of today's log file, preferring a Logs folder three levels above the plugin
 * data directory, and falls back to the assembly's own folder. It creates the file if it is
 * missing and returns an empty string when it cannot.
 */
using System;
using System.IO;
using System.Reflection;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;

namespace Resto.Front.Api.ECRCommXPlugin.Extensions
{
    static class PluginContextWrapperExtension
    {
        internal static string GetPathECRLog(this IPluginContextWrapper pluginContext)
        {
            string filename;

            try
            {
                // A directory with fewer than three parents makes Parent null and throws here,
                // which sends control to the fallback path.
                var sourceDir = new DirectoryInfo(pluginContext.Integration
                                                           .GetDataStorageDirectoryPath()).Parent.Parent.Parent;

                var dllName = Assembly.GetExecutingAssembly().GetName().Name;

                filename = Path.Combine(sourceDir.FullName, "Logs", $"{dllName}{DateTime.Now.Date:yyyy-MM-dd}.txt");
            }
            catch (Exception ex)
            {
                pluginContext.Log.DebugError(ex);

                filename = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location ?? ""), $"Resto.Front.Api.ECRCommXPlugin{DateTime.Now.Date:yyyy-MM-dd}.txt");
            }

            try
            {
                if (File.Exists(filename))
                {
                    return filename;
                }

                // The new file's handle is closed at once. A missing Logs folder makes Create
                // throw, and the method then returns an empty string.
                var file = File.Create(filename);

                file.Close();

                return filename;
            }
            catch (Exception ex)
            {
                pluginContext.Log.DebugError(ex);
                return string.Empty;
            }
        }
    }
}
