/*
 * Start and Stop pair that StartHost and StopHost call on each registered service.
 */
namespace Resto.Front.Api.ECRCommXPlugin.Interfaces
{
    interface IHostedService
    {
        void Start();
        void Stop();
    }
}
