/*
 * Reports the trial as never expired. It logs that no trial check is made and always returns
 * false, so startup never stops here.
 */
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Resources;


namespace Resto.Front.Api.ECRCommXPlugin.Service.Project.Validators
{
    internal static class LicenseValidator
    {
        internal static bool IsTrialVersionExpired()
        {
            PluginLog.DebugInfo(PluginContext.Log, "Prod version. No check for trial");
            return false;
        }
    }
}
