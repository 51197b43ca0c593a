/*
 * The plug-in's start, its five menu buttons, the cafe session closing, culture, several terminals
 * and the end, run from new ECRCommXPlugin() in the example host on the terminal stand-in.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ECRCommXLib;
using Xunit;

namespace Resto.Front.Api.ECRCommXPlugin.Tests
{
    public class PluginTests : HostTest
    {
        [Fact]
        public void Start_NotifiesAndRegistersFiveButtonsAndThePaymentSystem()
        {
            var shown = Start();

            Assert.Contains("Notification: Успешно запущен плагин Resto.Front.Api.ECRCommXPlugin", shown);
            // The order matters: the later tests use press 1 to press 5 to pick these buttons in
            // this order.
            Assert.Equal(new[] { "ECR Проверить соединение", "ECR Напечатать копию чека", "ECR Сводный отчёт", "ECR Полный отчёт", "ECR Отчёт закрытия смены" },
                Host.Buttons.Select(b => b.Caption));
            Assert.Equal("ECRCom", Host.PaymentSystems.Keys.Single());
        }

        [Fact]
        public void Start_WithARejectedConfiguration_ShowsTheErrorAndShutsDown()
        {
            // An empty NameBank makes the start fail, so the host ends and nothing stays
            // registered.
            var shown = Start(("NameBank", ""));

            Assert.Contains("Error message: Не удалось запустить плагин", shown);
            Assert.True(Host.Ended);
            Assert.Empty(Host.Buttons);
            Assert.Empty(Host.PaymentSystems);
        }

        [Fact]
        public void CheckConnection_ShowsOkWhenTheTerminalAnswers_AndTheErrorWhenItCannotOpen()
        {
            Start();
            Assert.Contains("Popup Проверить соединение: Проверка соединения успешно завершена.", Type("press 1"));

            // Start quits the running host and starts a new one. With an empty Port the plug-in
            // still starts, but the connection check then fails.
            Assert.Contains("Notification:", Start(("Port", "")));
            Assert.Contains("Error popup: Проверка соединения завершена неудачей.", Type("press 1"));
            // The stub appends to this file only after useLogging with a level above 0; Max takes
            // the name that sorts last. CommClose is logged without a result or receipt, so the
            // file ends with the bare call.
            var terminalLog = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"), "Resto.Front.Api.ECRCommXPlugin*.txt").Max();
            Assert.EndsWith("CommClose()", File.ReadAllText(terminalLog).TrimEnd());
        }

        [Fact]
        public void ReceiptCopy_AsksTheTerminalForTheEnteredInvoice_AndCancelSendsNothing()
        {
            Start();
            // Invoice reads the six zero-padded digits after INVOICE on the receipt, for example
            // 000001 for invoice 1.
            var invoice = Invoice(Type("pay 4.00"));

            // The invoice is the line the number dialog reads. The stub answers ReqReceiptByInv
            // with COPY on its own line ahead of the stored receipt, whose first line is the kind.
            Type("press 2", invoice);
            Assert.StartsWith($"COPY{System.Environment.NewLine}PURCHASE", CurrentReceipt());
            Assert.Contains($"INVOICE {invoice}", CurrentReceipt());

            Type("pay 5.00");
            // The 5.00 payment set a new last receipt, and it must still be the last one after the
            // empty dialog line.
            var beforeCancel = CurrentReceipt();
            Assert.Contains("Введите номер чека", Type("press 2", ""));
            Assert.Equal(beforeCancel, CurrentReceipt());
        }

        [Theory]
        [InlineData("press 3", "BATCH TOTALS", "PURCHASES 1 7.00")]
        [InlineData("press 4", "BATCH JOURNAL", "PURCHASE 7.00 RRN")]
        [InlineData("press 5", "SETTLEMENT", "PURCHASES 1 7.00")]
        public void Reports_PrintTheTerminalsSlipOfTheBatch(string button, string title, string line)
        {
            Start();
            // The stub's batches last for the whole process. Closing first settles whatever
            // earlier tests left, so the batch then holds only the 7.00 payment.
            Type("close");
            Type("pay 7.00");

            var shown = Type(button);

            Assert.Contains($"----- slip -----{System.Environment.NewLine}{title}", shown);
            Assert.Contains(line, shown);
        }

        [Fact]
        public void CafeSessionClosing_RunsTheCloseReport_WhichClosesTheBatch()
        {
            Start();
            Type("pay 3.00");

            // The settlement empties the merchant's batch, so the totals that follow count no
            // purchase and no amount.
            Assert.Contains("SETTLEMENT", Type("close"));
            Assert.Contains("PURCHASES 0 0.00", Type("press 3"));
        }

        [Fact]
        public void CultureChanged_SetsThePluginsCultures()
        {
            // The default cultures are shared by the whole process, so they are saved here and put
            // back in finally, keeping later tests unaffected.
            var culture = CultureInfo.DefaultThreadCurrentCulture;
            var uiCulture = CultureInfo.DefaultThreadCurrentUICulture;
            try
            {
                Start();
                Type("culture en-GB");

                Assert.Equal("en-GB", CultureInfo.DefaultThreadCurrentCulture.Name);
                Assert.Equal("en-GB", CultureInfo.DefaultThreadCurrentUICulture.Name);
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void SeveralTerminals_EachPointOfSaleUsesItsOwnMerchant_AndOneWithoutIsRefused()
        {
            Start(("UseMultiTerminalMerchantId", true));

            // Two lines with the success text are expected; splitting on a line feed also
            // separates lines that end in a carriage return and line feed.
            Assert.Equal(2, Type("press 1").Split('\n').Count(l => l.Contains("успешно")));
            // The stub's header names the merchant index and a terminal ID padded to four digits,
            // so merchant 1 gives TERM0001.
            Assert.Contains("MERCHANT 1 TID TERM0001", Type("pay 2.00 POS-2"));
            Assert.Contains("Payment failed: No merchant for the point of sale POS-3", Type("pay 2.00 POS-3"));
        }

        [Fact]
        public void End_ReleasesButtonsNotificationsAndThePaymentSystem()
        {
            Start();

            Type("quit");

            Assert.Empty(Host.Buttons);
            Assert.Empty(Host.PaymentSystems);
            Assert.False(Host.HasSubscribers);
        }

        private static string CurrentReceipt()
        {
            // The stub shares its receipts across the process but keeps its connection per
            // instance. A new instance must therefore open before ReqCurrReceipt, which would
            // otherwise decline. Receipt is null after any decline, including when no receipt
            // exists yet.
            var terminal = new BPOS1LibClass();
            terminal.CommOpenAuto(115200);
            terminal.ReqCurrReceipt();
            return terminal.Receipt;
        }
    }
}
