/*
 * Builds the plugin's object graph once. The constructor registers every service as a singleton
 * and Subscription as a hosted service, builds the provider and then calls StartHost on it.
 * Dispose calls StopHost before disposing the provider, and each call has its own try block, so an
 * exception from StopHost is logged and the provider is still disposed.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;
using Resto.Front.Api.ECRCommXPlugin.Service.Project.Validators;

namespace Resto.Front.Api.ECRCommXPlugin.Service.Project.Infrastructure
{
    /// <summary>
    /// DI контейнер
    /// </summary>
    internal class DIContainer : IDisposable
    {
        private readonly ILog _log = PluginContext.Log;

        /// <summary>
        /// DI Контейнер сервисов
        /// </summary>
        internal readonly ServiceProvider Services;

        /// <summary>
        /// Конструктор
        /// </summary>
        internal DIContainer()
        {
            var collection = new ServiceCollection();

            RegisterServices(collection);

            // Registration must be complete before this call; anything added to the collection
            // afterwards is not in the provider.
            Services = collection.BuildServiceProvider();

            Services.StartHost();
        }

        /// <summary>
        /// Регистрация сервисов
        /// </summary>
        private void RegisterServices(IServiceCollection services)
        {
            //Регистрация основного контекста плагина.
            services.AddSingleton<IPluginContextWrapper, PluginContextWrapper>();

            // As singletons, each interface resolves to one shared instance for the provider's
            // lifetime. For example, everyone who resolves IBaseBPOS1Lib gets the same object and
            // the same connection field.
            services.AddSingleton<IPaymentProcessor, Service.PaymentProcessors.PaymentProcessor>();
            //Регистрация провайдера "настроек" плагина.
            services.AddSingleton<ISettingsService, SettingsService>();

            services.AddSingleton<IBaseBPOS1Lib, Communications.BaseBPOS1Lib>();

            services.AddSingleton<IPrintSlip, PrintSlip>();

            services.AddSingleton<IButtonMenu, ButtonMenu>();

            services.AddSingleton<IValidator, Validator>();

            services.AddSingleton<IReport, Report>();
            //Регистрация Hosted Services
            services.AddHostedService<Subscription>();
        }

        /// <summary>
        /// <inheritdoc cref="IDisposable.Dispose"/>
        /// </summary>
        public void Dispose()
        {
            try
            {
                Services.StopHost();
            }
            catch (Exception ex)
            {
                _log.DebugError(ex);
            }

            try
            {
                Services.Dispose();
            }
            catch (Exception ex)
            {
                _log.DebugError(ex);
            }
        }
    }
}
