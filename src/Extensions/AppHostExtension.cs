/*
 * Registers hosted services in the dependency container and starts or stops every registered one
 * in turn.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using System;
using System.Linq;
using System.Reactive.Disposables;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;

namespace Resto.Front.Api.ECRCommXPlugin.Extensions
{
    static class AppHostExtension
    {

        public static IServiceCollection AddHostedService<THostedService>(this IServiceCollection services) where THostedService : class, IHostedService
        {
            if (services == null)
                throw new ArgumentNullException();

            // TryAddEnumerable skips a second registration of the same implementation type, so
            // calling this twice for one type registers it once, as a singleton.
            services.TryAddEnumerable(ServiceDescriptor.Singleton<IHostedService, THostedService>());

            return services;
        }

        public static void StartHost(this IServiceProvider services)
        {
            foreach (var item in services.GetServices<IHostedService>())
            {
                item.Start();
            }
        }

        public static void StopHost(this IServiceProvider services)
        {
            // Stops services in reverse registration order, so the last one started is the first
            // one stopped.
            foreach (var item in services.GetServices<IHostedService>().Reverse())
            {
                item.Stop();
            }
        }

    }
}
