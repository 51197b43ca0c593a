/*
 * The plugin's payment system, which Subscription registers with the host.
 */
namespace Resto.Front.Api.ECRCommXPlugin.Interfaces
{
    interface IPaymentProcessor : IExternalPaymentProcessor
    {
    }
}
