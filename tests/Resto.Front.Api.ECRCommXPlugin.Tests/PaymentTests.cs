/*
 * Payments and refunds through the registered payment system, run from the example host on the
 * terminal stand-in.
 */
using Xunit;

namespace Resto.Front.Api.ECRCommXPlugin.Tests
{
    public class PaymentTests : HostTest
    {
        [Fact]
        public void Payment_IsApprovedAndPrinted_ThenRefundedWithItsRrn()
        {
            Start();

            // The receipt comes from the stub's Authorize: its first line is the kind, and its
            // amount line is printed with two decimals.
            var paid = Type("pay 10.00");
            Assert.Contains("PURCHASE", paid);
            Assert.Contains("AMOUNT 10.00", paid);
            Assert.Contains("Payment 1 of 10.00 paid.", paid);
            Assert.Contains("\"AcquirerId\":\"TestBank\"", Host.PaymentData[0]);

            // The stub answers CANCEL only when the RRN is a purchase in the merchant's open
            // batch. A payment enters that batch only on Confirm, so this check also needs the
            // payment to have been confirmed.
            var refunded = Type("refund 1");
            Assert.Contains("CANCEL", refunded);
            Assert.Contains("Payment 1 refunded.", refunded);

            var returned = Type("return 3.00");
            // The line break pins the match to a receipt's first line, where the kind stands, so
            // the REFUNDS line of a totals slip cannot match.
            Assert.Contains($"REFUND{System.Environment.NewLine}", returned);
            Assert.Contains("AMOUNT 3.00", returned);
        }

        [Fact]
        public void Decline_CarriesTheTerminalsErrorText()
        {
            Start();

            // The stub declines amount 0 with the bare description Invalid amount; the text after
            // the comma comes from elsewhere.
            Assert.Contains("Payment failed: Invalid amount,Відмовити. Недозволена сума трансакції.", Type("pay 0"));
        }

        [Fact]
        public void Refund_WithAnRrnThatTheTerminalDoesNotKnow_IsDeclined()
        {
            Start();
            Type("pay 6.00");
            // Closing runs the settlement, which clears the batch, so the RRN of the 6.00 payment
            // is no longer found.
            Type("close");

            Assert.Contains("is not in the batch,Відмовити. Недозволена транзакція.", Type("refund 1"));
        }

        [Fact]
        public void Payment_WithPrintSlipsOff_PrintsNoSlip()
        {
            Start(("PrintSlips", false));

            var paid = Type("pay 1.00");

            Assert.Contains("Payment 1 of 1.00 paid.", paid);
            Assert.DoesNotContain("slip", paid);
        }
    }
}
