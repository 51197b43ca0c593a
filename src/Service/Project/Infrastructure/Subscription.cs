/*
 * Wires the plugin into the point-of-sale host when started. It adds five menu buttons that
 * forward to the button menu and report services, registers the payment processor as a payment
 * system, follows culture changes and runs the closing report when the cafe session closes. Every
 * registration returns a disposable that goes into one CompositeDisposable, so Stop releases them
 * all at once.
 */
using Resto.Front.Api.ECRCommXPlugin.Interfaces;
using Resto.Front.Api.ECRCommXPlugin.Resources;
using System;
using System.Globalization;
using System.Threading;

namespace Resto.Front.Api.ECRCommXPlugin.Service.Project.Infrastructure
{
    internal sealed class Subscription : IHostedService
    {
        private IPaymentProcessor _paymentProcessor;

        private IReport _report;

        private IButtonMenu _buttonMenu;

        public Subscription(IPluginContextWrapper pluginContext, IPaymentProcessor paymentProcessor,
            IReport report, IButtonMenu buttonMenu)
        {
            _paymentProcessor = paymentProcessor;

            _report = report;

            _buttonMenu = buttonMenu;

            _subscriptions = new System.Reactive.Disposables.CompositeDisposable();

            _pluginContext = pluginContext;
        }

        private readonly System.Reactive.Disposables.CompositeDisposable _subscriptions;

        private readonly IPluginContextWrapper _pluginContext;

        public void Start()
        {
            Subscribe();
        }

        public void Stop()
        {
            Unsubscribe();
        }

        private void Subscribe()
        {
            // Each button callback receives a pair and passes its items to the service in swapped
            // order, Item2 first; the session-closing handler below passes them unswapped.
            _subscriptions.Add(_pluginContext.Operation
               .AddButtonToPluginsMenu($"ECR {Language.CheckConnectionText}",
                    x => _buttonMenu.POSGetInfo(x.Item2, x.Item1)));

            _subscriptions.Add(_pluginContext.Operation
                .AddButtonToPluginsMenu($"ECR {Language.PrintReceiptCopy}",
                    x => _buttonMenu.PrintReceiptCopy(x.Item2, x.Item1)));

            _subscriptions.Add(_pluginContext.Operation
               .AddButtonToPluginsMenu($"ECR {Language.PrintSummaryReport}",
                    x => _report.DoXReportShort(x.Item2, x.Item1)));

            _subscriptions.Add(_pluginContext.Operation
              .AddButtonToPluginsMenu($"ECR {Language.PrintFullReport}",
                    x => _report.DoXReportFull(x.Item2, x.Item1)));

            _subscriptions.Add(_pluginContext.Operation
                .AddButtonToPluginsMenu($"ECR {Language.PrintCloseReport}",
                    x => _report.DoZReport(x.Item2, x.Item1)));

            _subscriptions.Add(_pluginContext.Operation
          .RegisterPaymentSystem(_paymentProcessor));

            _subscriptions.Add(_pluginContext.Notification.CurrentCultureChanged
                .Subscribe(xc => InitLocalization(xc.Item1, xc.Item2)));

            // The closing report runs on session close as well as from its menu button, through
            // the same report method.
            _subscriptions.Add(_pluginContext.Notification.CafeSessionClosing
               .Subscribe(ctx => _report.DoZReport(ctx.Item1, ctx.Item2)));
        }

        private void Unsubscribe()
        {
            // A disposed CompositeDisposable also disposes anything added to it later, so after
            // Stop a second Start would release each new registration at once.
            _subscriptions.Dispose();
        }

        /// <summary>
        /// Both values fall back to the host terminal settings only when both are null; the
        /// culture-change notification passes its own pair straight through.
        /// </summary>
        private void InitLocalization(CultureInfo culture = null, CultureInfo uiCulture = null)
        {
            if (culture == null && uiCulture == null)
            {
                var hostSettings = _pluginContext.Operation.GetHostTerminalSettings();
                culture = hostSettings.Culture;
                uiCulture = hostSettings.UICulture;
            }

            // The process-wide defaults cover threads that do not set their own culture; the
            // current thread is also set directly so it changes even if it set a culture earlier.
            CultureInfo.DefaultThreadCurrentUICulture = uiCulture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
