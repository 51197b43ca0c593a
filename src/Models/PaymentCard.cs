/*
 * Holds the details of one card payment: amount, terminal and acquirer identifiers, commission,
 * card number, payment system, authorization code and transaction RRN. Code outside the class
 * builds it only through Create, and Json.NET builds it through the private constructor; afterwards
 * only the operation name and the acquirer id can change.
 */
using ECRCommXLib;
using Newtonsoft.Json;
using Resto.Front.Api.ECRCommXPlugin.Extensions;

namespace Resto.Front.Api.ECRCommXPlugin.Models;

internal class PaymentCard
{
    /// <summary>
    /// Json.NET skips non-public members unless they are marked, so this attribute is what puts the
    /// internal property into the JSON. The key is the property name itself.
    /// </summary>
    [JsonProperty(nameof(PaymentAmount))]
    internal decimal PaymentAmount { get; private set; }

    [JsonProperty(nameof(AcquirerId))]
    internal string AcquirerId { get; private set; }

    [JsonProperty(nameof(TerminalId))]
    internal string TerminalId { get; private set; }

    [JsonProperty(nameof(CommissionAmount))]
    internal double CommissionAmount { get; private set; }

    [JsonProperty(nameof(OperationName))]
    internal string OperationName { get; private set; }

    [JsonProperty(nameof(CardNumber))]
    internal string CardNumber { get; private set; }

    [JsonProperty(nameof(PaymentSystem))]
    internal string PaymentSystem { get; private set; }

    [JsonProperty(nameof(AuthorizationCode))]
    internal string AuthorizationCode { get; private set; }

    [JsonProperty(nameof(TransactionRrn))]
    internal string TransactionRrn { get; private set; }

    /// <summary>
    /// On deserialization Json.NET calls this constructor and matches each parameter to a JSON key
    /// by name, ignoring case. Renaming a parameter so it no longer matches its property leaves
    /// that value at its default.
    /// </summary>
    [JsonConstructor]
    private PaymentCard(
        decimal paymentAmount,
        string acquirerId,
        string terminalId,
        double commissionAmount,
        string operationName,
        string cardNumber,
        string paymentSystem,
        string authorizationCode,
        string transactionRrn)
    {
        PaymentAmount = paymentAmount;
        AcquirerId = acquirerId;
        TerminalId = terminalId;
        CommissionAmount = commissionAmount;
        OperationName = operationName;
        CardNumber = cardNumber;
        PaymentSystem = paymentSystem;
        AuthorizationCode = authorizationCode;
        TransactionRrn = transactionRrn;
    }

    /// <summary>
    /// The only way for code outside the class to build an instance. Arguments are stored
    /// unchanged, with no null or range checks.
    /// </summary>
    internal static PaymentCard Create(
        decimal paymentAmount,
        string acquirerId,
        string terminalId,
        double commissionAmount,
        string operationName,
        string cardNumber,
        string paymentSystem,
        string authorizationCode,
        string transactionRrn)
    {
        return new PaymentCard(
            paymentAmount,
            acquirerId,
            terminalId,
            commissionAmount,
            operationName,
            cardNumber,
            paymentSystem,
            authorizationCode,
            transactionRrn);
    }

    /// <summary>
    /// The card of the terminal's last transaction; the terminal names no acquirer.
    /// </summary>
    internal static PaymentCard Create(BPOS1Lib ecrInstance)
    {
        return Create(
            ecrInstance.Amount.ToMoneyDecimal() ?? decimal.Zero,
            null,
            ecrInstance.TerminalID,
            0,
            null,
            ecrInstance.PAN,
            ecrInstance.IssuerName,
            ecrInstance.AuthCode,
            ecrInstance.RRN);
    }

    internal void UpdateOperationName(string operationName)
    {
        OperationName = operationName;
    }

    internal void UpdateAcquirerId(string acquirerId)
    {
        AcquirerId = acquirerId;
    }
}
