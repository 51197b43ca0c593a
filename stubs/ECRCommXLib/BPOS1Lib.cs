/*
 * Stand-in for the card terminal and its COM library ECRCommXLib (BPOS1LibClass). A simulated
 * terminal: it opens no port or socket and works out every answer from its input. Its state is one
 * per process, since the plug-in makes a new instance for every operation: an open batch per
 * merchant index, the invoice counter, the receipt of each invoice, the last settlement and the
 * last receipt. A fixed test card stands for the card reader. LastResult is 0 on approval and 1 on
 * a decline, which carries a ResponseCode and an English LastErrorDescription.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace ECRCommXLib
{
    public interface BPOS1Lib : IBPOS1Lib
    {
        void useLogging(int level, string path);
        uint InvoiceNum { get; }
        uint Amount { get; }
        string TerminalID { get; }
        string PAN { get; }
        string IssuerName { get; }
        string AuthCode { get; }
        uint TotalsDebitNum { get; }
        uint TotalsDebitAmt { get; }
        uint TotalsCreditNum { get; }
        uint TotalsCreditAmt { get; }
        uint TotalsCancelledNum { get; }
        uint TotalsCancelledAmt { get; }
    }

    [Guid("98333CF4-45FE-4996-B576-793BD1C08EA7")]
    public class BPOS1LibClass : BPOS1Lib
    {
        private const string TestCardNumber = "411111******1111";
        private const string TestCardSystem = "VISA";
        private const uint NoConnection = 0, InvalidTransaction = 12, InvalidAmount = 13;

        private sealed class Transaction
        {
            public byte Merchant;
            public uint Invoice;
            public string Kind;
            public uint Amount;
            public string Rrn;
        }

        private static readonly object _terminal = new object();
        private static readonly Dictionary<byte, List<Transaction>> _batches = new Dictionary<byte, List<Transaction>>();
        private static readonly Dictionary<(byte, uint), string> _receipts = new Dictionary<(byte, uint), string>();
        private static readonly Dictionary<byte, string> _settlements = new Dictionary<byte, string>();
        private static uint _lastInvoice;
        private static string _lastReceipt;

        private string _connection;
        private string _logPath;
        private Transaction _unconfirmed;

        public byte LastResult { get; private set; }
        public string LastErrorDescription { get; private set; }
        public uint ResponseCode { get; private set; }
        public string RRN { get; private set; }
        public string Receipt { get; private set; }
        public string TerminalInfo { get; private set; }
        public uint InvoiceNum { get; private set; }
        public uint Amount { get; private set; }
        public string TerminalID { get; private set; }
        public string PAN { get; private set; }
        public string IssuerName { get; private set; }
        public string AuthCode { get; private set; }
        public uint TotalsDebitNum { get; private set; }
        public uint TotalsDebitAmt { get; private set; }
        public uint TotalsCreditNum { get; private set; }
        public uint TotalsCreditAmt { get; private set; }
        public uint TotalsCancelledNum { get; private set; }
        public uint TotalsCancelledAmt { get; private set; }

        /// <summary>
        /// A level above 0 with a path appends each later call, with its result and receipt, to that file.
        /// </summary>
        public void useLogging(int level, string path)
        {
            _logPath = level > 0 ? path : null;
            Log($"useLogging({level}, {path})", withResult: false);
        }

        /// <summary>
        /// bErrLanguage is only written to the log, so every LastErrorDescription here stays in
        /// English, whereas the real SetErrorLang chooses the language of the terminal's error
        /// texts.
        /// </summary>
        public void SetErrorLang(byte bErrLanguage) => Log($"SetErrorLang({bErrLanguage})", withResult: false);

        /// <summary>
        /// Any nonzero port number succeeds and the baud rate is only logged; the real CommOpen
        /// opens that serial port at that rate.
        /// </summary>
        public void CommOpen(byte bPort, int lBaudRate) => Open($"COM{bPort} {lBaudRate}", bPort != 0);

        public void CommOpenTCP(string bsIP, string bsPort) =>
            Open($"{bsIP}:{bsPort}", !string.IsNullOrEmpty(bsIP) && !string.IsNullOrEmpty(bsPort));

        public void CommOpenAuto(int lBaudRate) => Open($"AUTO {lBaudRate}", true);

        public void CommClose()
        {
            Log("CommClose()", withResult: false);
            _connection = null;
        }

        public void Purchase(uint ulAmount, uint ulAddAmount, byte bMerchIdx) =>
            Run($"Purchase({ulAmount}, {ulAddAmount}, {bMerchIdx})", () => Authorize("PURCHASE", ulAmount + ulAddAmount, bMerchIdx));

        /// <summary>
        /// An empty RRN is a refund without reference; a given one must be a purchase in the
        /// merchant's open batch, and the refund cancels it up to its amount.
        /// </summary>
        public void Refund(uint ulAmount, uint ulAddAmount, byte bMerchIdx, string bsRRN) =>
            Run($"Refund({ulAmount}, {ulAddAmount}, {bMerchIdx}, {bsRRN})", () =>
            {
                if (string.IsNullOrEmpty(bsRRN))
                {
                    Authorize("REFUND", ulAmount + ulAddAmount, bMerchIdx);
                    return;
                }

                var purchase = Batch(bMerchIdx).FirstOrDefault(t => t.Kind == "PURCHASE" && t.Rrn == bsRRN);
                if (purchase == null)
                {
                    Decline(InvalidTransaction, $"RRN {bsRRN} is not in the batch");
                }
                else if (ulAmount + ulAddAmount > purchase.Amount)
                {
                    Decline(InvalidAmount, "Refund amount is above the purchase amount");
                }
                else
                {
                    Authorize("CANCEL", ulAmount + ulAddAmount, bMerchIdx);
                }
            });

        public void Confirm() => Run("Confirm()", () =>
        {
            if (_unconfirmed != null)
            {
                Batch(_unconfirmed.Merchant).Add(_unconfirmed);
                _unconfirmed = null;
            }

            LastResult = 0;
        });

        public void Settlement(byte bMerchIdx) => Run($"Settlement({bMerchIdx})", () =>
        {
            _settlements[bMerchIdx] = Totals("SETTLEMENT", bMerchIdx);
            Batch(bMerchIdx).Clear();
            Approve(_settlements[bMerchIdx]);
        });

        public void PrintBatchTotals(byte bMerchIdx) =>
            Run($"PrintBatchTotals({bMerchIdx})", () => Approve(Totals("BATCH TOTALS", bMerchIdx)));

        public void PrintBatchJournal(byte bMerchIdx) => Run($"PrintBatchJournal({bMerchIdx})", () =>
        {
            var lines = new List<string> { "BATCH JOURNAL", Header(bMerchIdx) };
            lines.AddRange(Batch(bMerchIdx).Select(t => $"{t.Invoice:D6} {t.Kind} {Money(t.Amount)} RRN {t.Rrn}"));
            lines.Add($"TRANSACTIONS {Batch(bMerchIdx).Count}");
            Approve(string.Join(Environment.NewLine, lines));
        });

        public void PrintLastSettleCopy(byte bMerchIdx) => Run($"PrintLastSettleCopy({bMerchIdx})", () =>
        {
            if (_settlements.TryGetValue(bMerchIdx, out var settlement))
                Approve("COPY" + Environment.NewLine + settlement);
            else
                Decline(InvalidTransaction, "No settlement to copy");
        });

        public void CheckConnection(byte bMerchIdx) => Run($"CheckConnection({bMerchIdx})", () =>
        {
            TerminalInfo = $"{Header(bMerchIdx)} {_connection}";
            Approve();
        });

        public void POSGetInfo() => Run("POSGetInfo()", () =>
        {
            TerminalInfo = $"{Header(0)} {_connection}";
            Approve();
        });

        public void ReqCurrReceipt() => Run("ReqCurrReceipt()", () =>
        {
            if (_lastReceipt == null)
                Decline(InvalidTransaction, "No receipt");
            else
                Approve(_lastReceipt);
        });

        public void ReqReceiptByInv(uint ulInvoiceNum, byte bMerchIdx) => Run($"ReqReceiptByInv({ulInvoiceNum}, {bMerchIdx})", () =>
        {
            if (_receipts.TryGetValue((bMerchIdx, ulInvoiceNum), out var receipt))
                Approve("COPY" + Environment.NewLine + receipt);
            else
                Decline(InvalidTransaction, $"Invoice {ulInvoiceNum} not found");
        });

        private void Open(string connection, bool given)
        {
            lock (_terminal)
            {
                Reset();
                _connection = given ? connection : null;
                if (given)
                    Approve();
                else
                    Decline(NoConnection, "No port or address to connect");
            }

            Log($"CommOpen {connection}");
        }

        private void Run(string call, Action operation)
        {
            lock (_terminal)
            {
                Reset();
                if (_connection == null)
                    Decline(NoConnection, "No connection with terminal");
                else
                    operation();
            }

            Log(call);
        }

        /// <summary>
        /// Approves a transaction; it enters the merchant's batch on Confirm.
        /// </summary>
        private void Authorize(string kind, uint amount, byte merchant)
        {
            if (amount == 0)
            {
                Decline(InvalidAmount, "Invalid amount");
                return;
            }

            // Invoice numbers come from one in-memory counter shared by every merchant index and
            // restart at 1 in each process, while a real terminal keeps its own numbering.
            var invoice = ++_lastInvoice;
            _unconfirmed = new Transaction
            {
                Merchant = merchant, Invoice = invoice, Kind = kind, Amount = amount,
                Rrn = $"{DateTime.Now:yyMMdd}{invoice:D6}"
            };
            InvoiceNum = invoice;
            Amount = amount;
            // The RRN is today's date followed by the six-digit invoice, for example 250101000007
            // for invoice 7 on a date written 250101; a real terminal reports the reference it
            // gets from the acquirer's host.
            RRN = _unconfirmed.Rrn;
            // The authorization code is worked out from the invoice: invoice 2 gives 2 * 7919 =
            // 15838, which is below 1000000 and pads to "015838"; the real library reports the
            // code that the issuer returned.
            AuthCode = (invoice * 7919 % 1000000).ToString("D6");
            PAN = TestCardNumber;
            IssuerName = TestCardSystem;
            TerminalID = TerminalId(merchant);
            _receipts[(merchant, invoice)] = string.Join(Environment.NewLine, kind, Header(merchant), $"INVOICE {invoice:D6}",
                $"RRN {RRN}", $"{IssuerName} {PAN}", $"AUTH CODE {AuthCode}", $"AMOUNT {Money(amount)}",
                $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}", "APPROVED");
            Approve(_receipts[(merchant, invoice)]);
        }

        private string Totals(string title, byte merchant)
        {
            var batch = Batch(merchant);
            uint Count(string kind) => (uint)batch.Count(t => t.Kind == kind);
            uint Sum(string kind) => (uint)batch.Where(t => t.Kind == kind).Sum(t => t.Amount);
            TotalsDebitNum = Count("PURCHASE");
            TotalsDebitAmt = Sum("PURCHASE");
            TotalsCreditNum = Count("REFUND");
            TotalsCreditAmt = Sum("REFUND");
            TotalsCancelledNum = Count("CANCEL");
            TotalsCancelledAmt = Sum("CANCEL");
            return string.Join(Environment.NewLine, title, Header(merchant),
                $"PURCHASES {TotalsDebitNum} {Money(TotalsDebitAmt)}",
                $"REFUNDS {TotalsCreditNum} {Money(TotalsCreditAmt)}",
                $"CANCELLED {TotalsCancelledNum} {Money(TotalsCancelledAmt)}",
                $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}");
        }

        private static List<Transaction> Batch(byte merchant)
        {
            if (!_batches.TryGetValue(merchant, out var batch))
                _batches[merchant] = batch = new List<Transaction>();
            return batch;
        }

        private static string TerminalId(byte merchant) => $"TERM{merchant:D4}";

        private static string Header(byte merchant) => $"MERCHANT {merchant} TID {TerminalId(merchant)}";

        private static string Money(uint cents) => (cents / 100m).ToString("0.00", CultureInfo.InvariantCulture);

        private void Reset()
        {
            LastResult = 2;
            LastErrorDescription = string.Empty;
            ResponseCode = 0;
            RRN = Receipt = TerminalInfo = TerminalID = PAN = IssuerName = AuthCode = null;
            InvoiceNum = Amount = TotalsDebitNum = TotalsDebitAmt = TotalsCreditNum = TotalsCreditAmt = 0;
            TotalsCancelledNum = TotalsCancelledAmt = 0;
        }

        private void Approve(string receipt = null)
        {
            if (receipt != null)
                Receipt = _lastReceipt = receipt;
            LastResult = 0;
        }

        private void Decline(uint responseCode, string description)
        {
            ResponseCode = responseCode;
            LastErrorDescription = description;
            LastResult = 1;
        }

        /// <summary>
        /// One line per call with its result; the receipt, if any, follows it.
        /// </summary>
        private void Log(string call, bool withResult = true)
        {
            if (string.IsNullOrEmpty(_logPath))
                return;
            var result = withResult ? $" -> LastResult {LastResult}, ResponseCode {ResponseCode} {LastErrorDescription}" : "";
            var receipt = withResult && Receipt != null ? Receipt + Environment.NewLine : "";
            File.AppendAllText(_logPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {call}{result}{Environment.NewLine}{receipt}");
        }
    }
}
