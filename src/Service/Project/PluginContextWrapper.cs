/*
 * Exposes the static PluginContext services as virtual instance properties. Classes receive them
 * through the constructor, and a subclass can override them; each read returns the current static
 * value.
 */
using Resto.Front.Api.ECRCommXPlugin.Interfaces;

namespace Resto.Front.Api.ECRCommXPlugin.Service.Project
{
    internal class PluginContextWrapper : IPluginContextWrapper
    {
        public virtual ILog Log => PluginContext.Log;
        public virtual IOperationService Operation => PluginContext.Operations;    
        public virtual IPluginIntegrationService Integration => PluginContext.Integration;
        public virtual INotificationService Notification => PluginContext.Notifications;
    }
}
