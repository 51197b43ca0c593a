/*
 * Adds seven service buttons to the host UI and also runs settlement when the cafe session closes.
 * Each button handler logs its start, passes the host's view manager and receipt printer to the
 * matching ECROperationDriver call, and logs completion. A PaymentActionFailedException is logged
 * and shown to the operator through AddErrorMessage, titled with the plugin name. All
 * registrations are kept in one list and released together by Dispose.
 */
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Helpers;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.ECRCommXPlugin
{
    internal sealed class VerifyButtonReport : IDisposable
    {
        /// <summary>
        /// Holds the button registrations and the session-closing subscription in the order they
        /// were made.
        /// </summary>
        private readonly List<IDisposable> subscriptions;

        public VerifyButtonReport()
        {
            // Each AddButton call returns a handle that is kept for Dispose; the last entry reuses
            // PrintVerifyReport, so settlement runs both from its button and when the cafe session
            // closes.
            subscriptions = new List<IDisposable>
            {
                PluginContext.Integration.AddButton(new Button(ResourceText.VerifyButtonText,
                    PrintVerifyReport)),
                PluginContext.Integration.AddButton(new Button(ResourceText.PrintBatchTotalsText,
                    PrintBatchTotals)),
                PluginContext.Integration.AddButton(new Button(ResourceText.PrintBatchJournalText,
                    PrintBatchJournal)),
                PluginContext.Integration.AddButton(new Button(ResourceText.ReqReceiptByInvText,
                    ReqReceiptByInv)),
                PluginContext.Integration.AddButton(new Button(ResourceText.ReqCurrReceiptText,
                    ReqCurrReceipt)),
                PluginContext.Integration.AddButton(new Button(ResourceText.PrintLastSettleCopyText,
                    PrintLastSettleCopy)),
                PluginContext.Integration.AddButton(new Button(ResourceText.CheckConnectionText,
                    CheckConnection)),
                PluginContext.Notifications.SubscribeOnCafeSessionClosing(PrintVerifyReport)
            };
        }

        /// <summary>
        /// Connection test. Driver failures reported as PaymentActionFailedException reach the
        /// operator as an error message; any other exception is only written to the log, and the
        /// completion line is logged in both cases.
        /// </summary>
        private static void CheckConnection(IViewManager viewManager, IReceiptPrinter receiptPrinter)
        {
            PluginContext.Log.Info("Операция CheckConnection.");
            try
            {
                // The driver takes the printer first, the reverse of this handler's parameter
                // order.
                ECROperationDriver.CheckConnectionPro(receiptPrinter, viewManager);
            }
            catch (PaymentActionFailedException e)
            {
                PluginContext.Log.Error("При выполнении операции CheckConnection случилась ошибка.", e);
                PluginContext.Operations.AddErrorMessage(e.Message, ResourceText.PluginName);
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.ToString());
            }

            PluginContext.Log.InfoFormat("CheckConnection operation complete.");
        }

        /// <summary>
        /// Adapter with the (view manager, printer) order expected by the button and the
        /// session-closing subscription; overload resolution by parameter types sends it to the
        /// printer-first overload below.
        /// </summary>
        private static void PrintVerifyReport(IViewManager viewManager, IReceiptPrinter receiptPrinter)
        {
            PrintVerifyReport(receiptPrinter, viewManager);
        }


        /// <summary>
        /// Does the settlement itself and is the only place that calls
        /// ECROperationDriver.Settlement here. Whether started by a button or by session closing,
        /// errors are handled the same way: driver failures go to the operator, anything else only
        /// to the log.
        /// </summary>
        private static void PrintVerifyReport(IReceiptPrinter printer, IViewManager viewManager)
        {
            PluginContext.Log.Info("Операция сверки.");
            try
            {
                ECROperationDriver.Settlement(printer, viewManager);
            }
            catch (PaymentActionFailedException e)
            {
                PluginContext.Log.Error("При сверке случилась ошибка.", e);
                PluginContext.Operations.AddErrorMessage(e.Message, ResourceText.PluginName);
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.ToString());
            }

            PluginContext.Log.InfoFormat("VerifyReport operation complete.");
        }

        /// <summary>
        /// Requests batch totals since the last shift close; error handling follows
        /// CheckConnection.
        /// </summary>
        private static void PrintBatchTotals(IViewManager viewManager, IReceiptPrinter receiptPrinter)
        {
            PluginContext.Log.Info("Операция PrintBatchTotals.");
            try
            {
                ECROperationDriver.PrintBatchTotals(receiptPrinter, viewManager);
            }
            catch (PaymentActionFailedException e)
            {
                PluginContext.Log.Error("При выполнении операции PrintBatchTotals случилась ошибка.", e);
                PluginContext.Operations.AddErrorMessage(e.Message, ResourceText.PluginName);
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.ToString());
            }

            PluginContext.Log.InfoFormat("PrintBatchTotals operation complete.");
        }

        /// <summary>
        /// Requests the batch payment journal since the last shift close; error handling follows
        /// CheckConnection.
        /// </summary>
        private static void PrintBatchJournal(IViewManager viewManager, IReceiptPrinter receiptPrinter)
        {
            PluginContext.Log.Info("Операция PrintBatchJournal.");
            try
            {
                ECROperationDriver.PrintBatchJournal(receiptPrinter, viewManager);
            }
            catch (PaymentActionFailedException e)
            {
                PluginContext.Log.Error("При выполнении PrintBatchJournal случилась ошибка.", e);
                PluginContext.Operations.AddErrorMessage(e.Message, ResourceText.PluginName);
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.ToString());
            }

            PluginContext.Log.InfoFormat("PrintBatchJournal operation complete.");
        }

        /// <summary>
        /// Requests a receipt by transaction number; the driver takes the view manager first,
        /// presumably so it can ask the operator for the number.
        /// </summary>
        private static void ReqReceiptByInv(IViewManager viewManager, IReceiptPrinter receiptPrinter)
        {
            PluginContext.Log.Info("Операция ReqReceiptByInv.");
            try
            {
                ECROperationDriver.ReqReceiptByInv(viewManager, receiptPrinter);
            }
            catch (PaymentActionFailedException e)
            {
                PluginContext.Log.Error("При выполнении ReqReceiptByInv случилась ошибка.", e);
                PluginContext.Operations.AddErrorMessage(e.Message, ResourceText.PluginName);
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.ToString());
            }

            PluginContext.Log.InfoFormat("ReqReceiptByInv operation complete.");
        }

        /// <summary>
        /// Requests the last transaction's receipt data, again passing the view manager first.
        /// </summary>
        private static void ReqCurrReceipt(IViewManager viewManager, IReceiptPrinter receiptPrinter)
        {
            PluginContext.Log.Info("Операция ReqCurrReceipt.");
            try
            {
                ECROperationDriver.ReqCurrReceipt(viewManager, receiptPrinter);
            }
            catch (PaymentActionFailedException e)
            {
                PluginContext.Log.Error("При выполнении ReqCurrReceipt случилась ошибка.", e);
                PluginContext.Operations.AddErrorMessage(e.Message, ResourceText.PluginName);
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.ToString());
            }

            PluginContext.Log.InfoFormat("ReqCurrReceipt operation complete.");
        }

        /// <summary>
        /// Reprints the last settlement slip. Only PaymentActionFailedException is caught here, so
        /// any other exception leaves this method without the completion log line.
        /// </summary>
        private static void PrintLastSettleCopy(IViewManager viewManager, IReceiptPrinter receiptPrinter)
        {
            PluginContext.Log.Info("Операция PrintLastSettleCopy.");
            try
            {
                ECROperationDriver.PrintLastSettleCopy(receiptPrinter, viewManager);
            }
            catch (PaymentActionFailedException e)
            {
                PluginContext.Log.Error("При выполнении PrintLastSettleCopy случилась ошибка.", e);
                PluginContext.Operations.AddErrorMessage(e.Message, ResourceText.PluginName);
            }

            PluginContext.Log.InfoFormat("PrintLastSettleCopy operation complete.");
        }

        /// <summary>
        /// Releases every button registration and the session-closing subscription, in the order
        /// they were added.
        /// </summary>
        public void Dispose()
        {
            subscriptions.ForEach(subscription => subscription.Dispose());
        }
    }
}
