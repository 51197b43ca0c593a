/*
 * Fetches the terminal's current slip for a merchant and prints a response's slip.
 */
using Resto.Front.Api.ECRCommXPlugin.Models;

namespace Resto.Front.Api.ECRCommXPlugin.Interfaces
{
    interface IPrintSlip
    {
        Response GetSlip(MerchantSettings merchantSettings);
        void Print(IReceiptPrinter receiptPrinter, Response response);
    }
}
