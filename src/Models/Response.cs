/*
 * Wraps the outcome of one terminal operation as a JSON-serializable value that can only be built
 * through its factory methods. Create copies the receipt text, invoice number, terminal info and
 * cent totals, converted to money, from the terminal library object and marks the result as
 * successful. CreateError and NullError build failures that carry only an error text. Callers can
 * then rename the card operation, ask whether the card still lacks an acquirer id, or turn the
 * receipt text into a printable slip with one element per line.
 */
using System;
using Newtonsoft.Json;
using Resto.Front.Api.Data.Cheques;
using Resto.Front.Api.ECRCommXPlugin.Errors;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using ECRCommXLib;
using System.Xml.Linq;
using System.Linq;

namespace Resto.Front.Api.ECRCommXPlugin.Models
{
    sealed class Response
    {
        /// <summary>
        /// Every property is written to JSON under its own name and null values are left out, so a
        /// failure serializes with only Success, Error and TerminalInfo, since the last two are
        /// empty strings rather than null.
        /// </summary>
        [JsonProperty("TotalsCancelledNum", NullValueHandling = NullValueHandling.Ignore)]
        public uint? TotalsCancelledNum { get; private set; }
        [JsonProperty("TotalsCancelledAmt", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? TotalsCancelledAmt { get; private set; }
        [JsonProperty("TotalsCreditNum", NullValueHandling = NullValueHandling.Ignore)]
        public uint? TotalsCreditNum { get; private set; }
        [JsonProperty("TotalsCreditAmt", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? TotalsCreditAmt { get; private set; }
        [JsonProperty("TotalsDebitAmt", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? TotalsDebitAmt { get; private set; }
        [JsonProperty("TotalsDebitNum", NullValueHandling = NullValueHandling.Ignore)]
        public uint? TotalsDebitNum { get; private set; }
        [JsonProperty("EcrInstReceipt", NullValueHandling = NullValueHandling.Ignore)]
        public string EcrInstReceipt { get; private set; }
        [JsonProperty("TerminalInfo", NullValueHandling = NullValueHandling.Ignore)]
        public string TerminalInfo { get; private set; }
        [JsonProperty("Success", NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; private set; }
        [JsonProperty("Error", NullValueHandling = NullValueHandling.Ignore)]
        public string Error { get; private set; }
        [JsonProperty("ResponseCode", NullValueHandling = NullValueHandling.Ignore)]
        public uint? ResponseCode { get; private set; }
        [JsonProperty("InvoiceNumber", NullValueHandling = NullValueHandling.Ignore)]
        public uint? InvoiceNumber { get; private set; }
        [JsonProperty("PaymentCard", NullValueHandling = NullValueHandling.Ignore)]
        public PaymentCard Payment { get; private set; }

        #region Constructors

        /// <summary>
        /// Json.NET calls this private constructor when reading JSON and matches each parameter to
        /// a property by name, ignoring case, so paymentCard receives the PaymentCard value.
        /// Renaming a parameter leaves its property at the default without any error. The totals
        /// are optional.
        /// </summary>
        [JsonConstructor]
        private Response( string terminalInfo,bool success, string error, uint? invoiceNumber, string ecrInstReceipt,
            PaymentCard paymentCard, uint? totalsCancelledNum = null,
            decimal? totalsCancelledAmt = null, uint? totalsCreditNum = null, decimal? totalsCreditAmt = null, 
            decimal? totalsDebitAmt = null, uint? totalsDebitNum = null)
        {
            TotalsCancelledNum = totalsCancelledNum;
            TotalsCancelledAmt = totalsCancelledAmt;
            TotalsCreditNum = totalsCreditNum;
            TotalsCreditAmt = totalsCreditAmt;
            TotalsDebitAmt = totalsDebitAmt;
            TotalsDebitNum = totalsDebitNum;
            EcrInstReceipt = ecrInstReceipt;
            InvoiceNumber = invoiceNumber;
            TerminalInfo = terminalInfo;
            Payment = paymentCard;
            Success = success;
            Error = error;
        }

        #endregion

        /// <summary>
        /// Returns NullError when no terminal object is given. Totals arrive in cents and pass
        /// through ToMoneyDecimal, so a debit total of 12345 becomes 123.45 and a zero total
        /// becomes 0 rather than null.
        /// </summary>
        internal static Response Create(BPOS1Lib ecrInstance)
        {
            if (ecrInstance == null) return NullError();

            var paymentCard = PaymentCard.Create(ecrInstance);

            var response = new Response(
                terminalInfo: ecrInstance.TerminalInfo,
                success: true,
                error: string.Empty,
                invoiceNumber: ecrInstance.InvoiceNum,
                ecrInstReceipt: ecrInstance.Receipt,
                totalsCancelledNum: ecrInstance.TotalsCancelledNum,
                totalsCancelledAmt: ecrInstance.TotalsCancelledAmt.ToMoneyDecimal(),
                totalsCreditNum: ecrInstance.TotalsCreditNum,
                totalsCreditAmt: ecrInstance.TotalsCreditAmt.ToMoneyDecimal(),
                totalsDebitAmt: ecrInstance.TotalsDebitAmt.ToMoneyDecimal(),
                totalsDebitNum: ecrInstance.TotalsDebitNum,
                paymentCard: paymentCard);

            return response;
        }

        internal static Response CreateError(BPOS1Lib ecrInstance)
        {
            if (ecrInstance == null) return NullError();

            // GetErrorCode falls back to the generic failure text for an unknown code, so this
            // part is never empty. string.Join treats a null LastErrorDescription as empty, which
            // gives a text that starts with a comma.
            var error = Errors.Error.GetErrorCode(ecrInstance.ResponseCode);

            var responseError = new Response(
                terminalInfo: string.Empty,
                success: false,
                error: string.Join(",", new[] { ecrInstance.LastErrorDescription, error }),
                invoiceNumber: null,
                ecrInstReceipt: default(string),
                paymentCard: default(PaymentCard),
                totalsCancelledNum: null,
                totalsCancelledAmt: null,
                totalsCreditNum: null,
                totalsCreditAmt: null,
                totalsDebitAmt: null,
                totalsDebitNum: null);

            return responseError;
        }

        /// <summary>
        /// Does nothing when there is no card and returns the same instance, so the call can be
        /// chained after Create.
        /// </summary>
        internal Response UpdatePaymentCardOperationName(string operationName)
        {
            Payment?.UpdateOperationName(operationName);
            return this;
        }

        /// <summary>
        /// Yields a slip with Doc left unset when there is no receipt text; otherwise each receipt
        /// line becomes its own left element under a doc root.
        /// </summary>
        internal ReceiptSlip GetSlip(ILog log)
        {
            log.StartMethod();

            if (EcrInstReceipt == null)
            {
                log.FinishMethod("EcrInstReceipt is null");
                return new ReceiptSlip();
            }

            // Only the exact Environment.NewLine sequence separates lines, and blank lines are
            // dropped, so "A\r\n\r\nB" gives two elements, A and B.
            var strings = EcrInstReceipt.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();

            var xDoc = new XElement(XName.Get("doc"));

            foreach (var lstr in strings)
            {
                var xD = new XElement(XName.Get("left")) { Value = lstr };
                xDoc.Add(xD);
            }

            var resultReceipt = new ReceiptSlip { Doc = xDoc };

            log.FinishMethod("ReceiptSlip is", resultReceipt);

            return resultReceipt;
        }

        /// <summary>
        /// False when there is no card at all; true only when a card exists and its AcquirerId is
        /// null or empty.
        /// </summary>
        internal bool NeedsUpdatedPaymentCardAcquirerId()
        {
            if(Payment == null)
            {
                return false;
            }

            return string.IsNullOrEmpty(Payment.AcquirerId);
        }

        #region Private Helpers

        /// <summary>
        /// Shared failure for a missing terminal object, with every field except the error text
        /// empty or null.
        /// </summary>
        private static Response NullError()
        {
            return new Response(
                terminalInfo: string.Empty,
                success: false,
                error: "bPOS1Lib is null.",
                invoiceNumber: null,
                ecrInstReceipt: default(string),
                paymentCard: default(PaymentCard),
                totalsCancelledNum: null,
                totalsCancelledAmt: null,
                totalsCreditNum: null,
                totalsCreditAmt: null,
                totalsDebitAmt: null,
                totalsDebitNum: null);
        }

        #endregion
    }
}
