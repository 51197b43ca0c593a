/*
 * Checks that the ECRCommX COM component can be created, then registers a payment processor with
 * the host and hooks cheque printing, the service buttons and plugin settings onto it. If the COM
 * probe fails, the constructor logs the error and returns before anything is registered. A failed
 * payment system registration likewise stops setup before the buttons and settings. Receipts
 * stored through SetReceipt are kept per order in a static dictionary and handed back by
 * CashChequePrinting when that order's cheque is printed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using ECRCommXLib;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Data.Cheques;
using Resto.Front.Api.ECRCommXPlugin.Helpers;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.Extensions;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.ECRCommXPlugin
{
    [PluginLicenseModuleId(21008008)]
    public class ECROPaymentTypePlugin : IFrontPlugin
    {
        /// <summary>
        /// Every registration result kept here is disposed together in Dispose.
        /// </summary>
        private readonly List<IDisposable> subscriptions = new List<IDisposable>();

        /// <summary>
        /// Static, so it is shared by all plugin instances and keyed by order id; SetReceipt adds
        /// or replaces entries and this class does not remove them.
        /// </summary>
        static Dictionary<Guid, XElement> PrintData = new Dictionary<Guid, XElement>();

        public ECROPaymentTypePlugin()
        {
            BPOS1Lib ECRActiveX = null;
            try
            {
                // Creating, configuring and closing the COM object only proves it is installed;
                // the instance is not kept.
                var guidClass = Marshal.GetTypeFromCLSID(new Guid("98333CF4-45FE-4996-B576-793BD1C08EA7"));
                ECRActiveX = (BPOS1Lib)Activator.CreateInstance(guidClass);
                ECRActiveX.SetErrorLang(2);
                ECRActiveX.CommClose();
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message);
                // Returning here leaves subscriptions empty, so Dispose then has nothing to
                // release.
                return;

            }
            PluginContext.Log.Info("ECRCommX COM object Installed");
            var paymentProcessor = new ECROPaymentProcessor();
            try
            {
                IDisposable subscription = PluginContext.Operations.RegisterPaymentSystem(paymentProcessor, true);
                subscriptions.Add(subscription);
                // Subscribed only after registration succeeded, because a
                // PaymentSystemRegistrationException skips this line.
                subscriptions.Add(PluginContext.Notifications.SubscribeOnCashChequePrinting(CashChequePrinting));
            }
            catch (PaymentSystemRegistrationException e)
            {
                PluginContext.Log.WarnFormat("Payment system '{0}': '{1}' wasn't registered. Reason: {2}", paymentProcessor.PaymentSystemKey,
                    paymentProcessor.PaymentSystemName, e.Message);
                // Returning here skips the buttons and settings loading below.
                return;
            }
            PluginContext.Log.InfoFormat("Payment system '{0}': '{1}' was successfully registered on server.", paymentProcessor.PaymentSystemKey,
                paymentProcessor.PaymentSystemName);

            // Added to subscriptions so that the buttons it creates are released with the plugin.
            subscriptions.Add(new VerifyButtonReport());

            try
            {
                // A settings failure is logged as a warning only; the payment system and buttons
                // stay registered.
                SettingsProvider.InitPluginSettings();
            }
            catch (PluginSettingsException e)
            {
                PluginContext.Log.WarnFormat("Fail to initialise plugin settings. Reason: {0}", e.Message);

            }
        }

        /// <summary>
        /// Метод вывода данных о чеке на печать
        /// </summary>
        public CashCheque CashChequePrinting(Guid orderId)
        {
            // Returns null when no receipt was stored for the order, so no extra block is attached
            // to its cheque.
            if (PrintData.ContainsKey(orderId))
            {
                return new CashCheque
                {
                    AfterCheque = PrintData[orderId]
                };
            }
            else return null;

        }

        public void Dispose()
        {
            subscriptions.ForEach(subscription => subscription.Dispose());
        }

        /// <summary>
        /// Insert-or-overwrite: calling it twice for one order keeps only the second element.
        /// </summary>
        internal static void SetReceipt(Guid orderId, XElement cheque)
        {
            if (PrintData.ContainsKey(orderId))
                PrintData[orderId] = cheque;
            else
                PrintData.Add(orderId, cheque);
        }

    }
}
