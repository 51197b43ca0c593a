/*
 * The plugin's payment system. Pay runs a purchase and ReturnPayment, EmergencyCancelPayment and
 * ReturnPaymentWithoutOrder a refund on the terminal of the point of sale's merchant, with
 * confirmation. A decline becomes a PaymentActionFailedException with the terminal's text. An
 * approved purchase keeps its card, as JSON, in the payment's context, where the refund reads its
 * RRN; with PrintSlips on, the terminal's slip is printed.
 */
using System;
using Newtonsoft.Json;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;
using Resto.Front.Api.ECRCommXPlugin.Models;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.UI;

namespace Resto.Front.Api.ECRCommXPlugin.Service.PaymentProcessors
{
    internal sealed class PaymentProcessor : MarshalByRefObject, IPaymentProcessor
    {
        private readonly ISettingsService _settingsService;
        private readonly IBaseBPOS1Lib _baseBPOS1Lib;
        private readonly IPrintSlip _printSlip;
        private readonly ILog _log;

        public PaymentProcessor(IPluginContextWrapper pluginContext, ISettingsService settingsService, IBaseBPOS1Lib baseBPOS1Lib, IPrintSlip printSlip)
        {
            _settingsService = settingsService;
            _baseBPOS1Lib = baseBPOS1Lib;
            _printSlip = printSlip;
            _log = pluginContext.Log;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Дополнительные данные для платежа не собираются.
        /// </summary>
        /// <param name="orderId">Идентификатор счета.</param>
        /// <param name="paymentTypeId">Идентификатор типа платежа.</param>
        /// <param name="cashier">Кассир, инициировавший платеж.</param>
        /// <param name="printer">Принтер.</param>
        /// <param name="viewManager">ViewManager.</param>
        /// <param name="context">Контекст.</param>
        public void CollectData(Guid orderId, Guid paymentTypeId, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
        }

        /// <summary>
        /// Вызывается после добавления платежа к счету.
        /// </summary>
        /// <param name="order">Счет, к которому добавляется платеж.</param>
        /// <param name="paymentItem">Добавленный к счету платеж.</param>
        /// <param name="cashier">Кассир, инициировавший платеж.</param>
        /// <param name="operationService">Сервис для проведения операций над заказами.</param>
        /// <param name="printer">Печатающее устройство, на котором выводим чек.</param>
        /// <param name="viewManager">ViewManager.</param>
        /// <param name="context">Контекст.</param>
        public void OnPaymentAdded(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
        }

        /// <summary>
        /// Вызывается перед редактированием платежа.
        /// </summary>
        /// <param name="order">Счет, к которому добавляется платеж.</param>
        /// <param name="paymentItem">Добавленный к счету платеж.</param>
        /// <param name="cashier">Кассир, инициировавший платеж.</param>
        /// <param name="operationService">Сервис для проведения операций над заказами.</param>
        /// <param name="printer">Печатающее устройство, на котором выводим чек.</param>
        /// <param name="viewManager">ViewManager.</param>
        /// <param name="context">Контекст.</param>
        public bool OnPreliminaryPaymentEditing(IOrder order, IPaymentItem paymentItem, IUser cashier, IOperationService operationService,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
            return true;
        }

        /// <summary>
        /// Осуществляет возврат.
        /// </summary>
        public void ReturnPaymentWithoutOrder(decimal sum, Guid paymentTypeId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IViewManager viewManager)
        {
            PluginContext.Log.InfoFormat("Refund {0}",sum);
            Refund(sum, null, printer, null, pointOfSale, cashier, viewManager);
            PluginContext.Log.InfoFormat("Refund operation completed.");
        }

        /// <summary>
        /// Тихая оплата не поддерживается.
        /// </summary>
        public void PaySilently(decimal sum, Guid orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IPaymentDataContext context)
        {
            throw new PaymentActionFailedException("Not supported action");
        }

        /// <summary>
        /// Тихая экстренная отмена платежа не поддерживается.
        /// </summary>
        /// <param name="sum">Сумма возврата</param>
        /// <param name="orderId">Идентификатор предзаказа или предчека</param>
        /// <param name="paymentTypeId">Идентификатор типа оплаты</param>
        /// <param name="transactionId">Идентификатор транзакции</param>
        /// <param name="pointOfSale">Модель точки продаж</param>
        /// <param name="cashier">Кассир</param>
        /// <param name="printer">Принтер чеков</param>
        /// <param name="context">Контекст</param>
        public void EmergencyCancelPaymentSilently(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IPaymentDataContext context)
        {
            throw new PaymentActionFailedException("Not supported action");
        }

        /// <summary>
        /// Выполняет проверку на возможность провести тихую операцию.
        /// </summary>
        /// <param name="sum">Сумма возврата</param>
        /// <param name="orderId">Идентификатор предзаказа или предчека</param>
        /// <param name="paymentTypeId">Идентификатор типа оплаты</param>
        /// <param name="context">Контекст</param>
        public bool CanPaySilently(decimal sum, Guid? orderId, Guid paymentTypeId, IPaymentDataContext context)
        {
            return false;
        }

        /// <summary>
        /// Символьный код системы оплат
        /// </summary>
        public string PaymentSystemKey
        {
            get
            {
                return "ECRCom";
            }
        }

        /// <summary>
        /// Название системы оплат
        /// </summary>
        public string PaymentSystemName
        {
            get
            {
                return "ECRCom Payment";
            }
        }

        public void Pay(decimal sum, IOrder order, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale,
        IUser cashier, IOperationService operationService, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
            try
            {
                PluginContext.Log.InfoFormat("Pay ECRCom {0}.", sum);
                Purchase(sum, order, printer, context, pointOfSale);
                PluginContext.Log.InfoFormat("Pay ECRCom completed.");
            }
            catch (PaymentActionFailedException e)
            {
                PluginContext.Log.Info(e.ToString());
                throw;
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.ToString());
                throw new PaymentActionFailedException(e.Message);
            }
        }

        public void EmergencyCancelPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId,
            IPointOfSale pointOfSale, IUser cashier, IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
            ReturnPayment(sum, orderId, paymentTypeId, transactionId, pointOfSale, cashier, printer, viewManager, context);
        }

        public void ReturnPayment(decimal sum, Guid? orderId, Guid paymentTypeId, Guid transactionId, IPointOfSale pointOfSale, IUser cashier,
            IReceiptPrinter printer, IViewManager viewManager, IPaymentDataContext context)
        {
            PluginContext.Log.InfoFormat("Refund {0}", sum);
            Refund(sum, orderId, printer, context, pointOfSale, cashier, viewManager);
            PluginContext.Log.InfoFormat("Refund operation completed.");
        }

        private void Purchase(decimal sum, IOrder order, IReceiptPrinter printer, IPaymentDataContext context, IPointOfSale pointOfSale)
        {
            var merchant = GetMerchant(pointOfSale);
            var response = _baseBPOS1Lib.DoOperation(ecr => ecr.Purchase(sum.ToCentsUint(), 0, merchant.MerchantId), merchant, needConfirm: true)
                .UpdatePaymentCardOperationName(nameof(Purchase));
            Complete(response, printer);

            if (response.NeedsUpdatedPaymentCardAcquirerId())
            {
                response.Payment.UpdateAcquirerId(merchant.AcquirerId);
            }

            context.RollbackData = JsonConvert.SerializeObject(response.Payment);
        }

        /// <summary>
        /// Refunds with the RRN of the card that the payment's context kept; with no context, as a
        /// refund without order, with an empty RRN.
        /// </summary>
        private void Refund(decimal sum, Guid? orderId, IReceiptPrinter printer, IPaymentDataContext context, IPointOfSale pointOfSale,
            IUser cashier, IViewManager viewManager)
        {
            var merchant = GetMerchant(pointOfSale);
            var rrn = context?.RollbackData == null
                ? string.Empty
                : JsonConvert.DeserializeObject<PaymentCard>(context.RollbackData).TransactionRrn;
            var response = _baseBPOS1Lib.DoOperation(ecr => ecr.Refund(sum.ToCentsUint(), 0, merchant.MerchantId, rrn), merchant, needConfirm: true)
                .UpdatePaymentCardOperationName(nameof(Refund));
            Complete(response, printer);
        }

        private MerchantSettings GetMerchant(IPointOfSale pointOfSale)
        {
            if (!_settingsService.TryGetMerchant(pointOfSale, _log, out var merchant))
            {
                throw new PaymentActionFailedException($"No merchant for the point of sale {pointOfSale.Name}");
            }

            return merchant;
        }

        private void Complete(Response response, IReceiptPrinter printer)
        {
            if (!response.Success)
            {
                throw new PaymentActionFailedException(response.Error);
            }

            if (_settingsService.PrintSlips)
            {
                _printSlip.Print(printer, response);
            }
        }
    }
}
