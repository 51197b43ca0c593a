/*
 * Starts the plugin. It installs a shared synchronization context, builds the dependency container
 * and resolves the config validator. It then refuses to start if the trial check fails or the
 * configuration is invalid. Any exception during startup is caught, shown to the user as an error
 * message, logged, and followed by PluginContext.Shutdown, so the constructor never throws to the
 * host. The container is kept in _subscriptions so that Dispose releases it.
 */
using System;
using System.Reactive.Disposables;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;
using Resto.Front.Api.ECRCommXPlugin.Service.Project;
using Resto.Front.Api.ECRCommXPlugin.Service.Project.Infrastructure;
using Resto.Front.Api.ECRCommXPlugin.Service.Project.Validators;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.ECRCommXPlugin.Resources;

namespace Resto.Front.Api.ECRCommXPlugin
{
  [PluginLicenseModuleId(21008008)]
  public class ECRCommXPlugin : IFrontPlugin
  {
    /// <summary>
    /// Static, so every instance of the plugin installs the same context object on the constructing
    /// thread.
    /// </summary>
    internal static readonly SynchronizationContext _mainSynchronizationContext = new SynchronizationContext();

    private readonly IServiceProvider _serviceProvider;
 
    private readonly IValidator _validate;
    private readonly CompositeDisposable _subscriptions = new CompositeDisposable();
    
    public ECRCommXPlugin()
    {
      PluginLog.StartMethod(PluginContext.Log);
      try
      {
        SynchronizationContext.SetSynchronizationContext(_mainSynchronizationContext);
        
        DIContainer dIContainer = new DIContainer();
        _serviceProvider = dIContainer.Services;
        _validate = _serviceProvider.GetRequiredService<IValidator>();
        
        // From here on the container's lifetime belongs to _subscriptions. It is released by
        // Dispose even if a later startup check throws, but not if resolving the validator above
        // has already thrown.
        _subscriptions.Add(dIContainer);

        if (LicenseValidator.IsTrialVersionExpired())
        {
          throw new PluginSettingsException(Language.TrialVersionActiveUntil);
        }
        
        // The validator fills message with the reason. It becomes the exception text, which the
        // catch below only logs.
        if (!_validate.IsValidConfig(out var message))
        {
          throw new PluginSettingsException(message);
        }
 
        PluginContext.Operations.AddNotificationMessage($"{Language.PluginStartedSuccessfully} {GlobalConst.NamePlugin}", GlobalConst.NamePlugin, GlobalConst.TimeOutMessage);
        PluginLog.FinishMethod(PluginContext.Log, $"Plugin {GlobalConst.NamePlugin} started successfully");
      }
      catch (Exception ex)
      {
        PluginContext.Operations.AddErrorMessage($"{Language.PluginFailedToStart} {GlobalConst.NamePlugin}", GlobalConst.NamePlugin, GlobalConst.TimeOutMessage);
        PluginLog.DebugError(PluginContext.Log, "Plugin not started", ex);
        // Every startup failure ends here, including the two checks above, so an invalid
        // configuration shuts the plugin down instead of leaving it half running.
        PluginContext.Shutdown();
      }
    }

    public void Dispose()
    {
      try
      {
        // Errors raised while releasing the container are logged and not rethrown.
        _subscriptions.Dispose();
      }
      catch (Exception ex)
      {
        PluginLog.DebugError(PluginContext.Log, ex, nameof(Dispose));
      }
    }
  }
}
