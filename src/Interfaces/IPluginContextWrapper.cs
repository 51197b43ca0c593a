/*
 * The host services that the plugin's classes receive through the constructor.
 */
namespace Resto.Front.Api.ECRCommXPlugin.Interfaces
{
    interface IPluginContextWrapper
    {
        ILog Log { get; }
        IOperationService Operation { get; }
        IPluginIntegrationService Integration { get; }
        INotificationService Notification { get; }
    }
}
