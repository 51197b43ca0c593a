/*
 * Waits for the card terminal to produce its receipt text, turns each line into a left-aligned
 * element of a printable slip, and prints that slip the configured number of times. PrintReceipt
 * is the entry point and runs the steps in order: wait, check, build, print. When the receipt
 * never arrives, the terminal connection is closed and the terminal response code is turned into a
 * readable message through Error.
 */
using Resto.Front.Api.Data.Cheques;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.Exceptions;
using System;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Error = Resto.Front.Api.ECRCommXPlugin.Errors.Error;

namespace Resto.Front.Api.ECRCommXPlugin.Helpers;

internal static class ReceiptPrintHelper
{
    private const Int32 MILISECOND_WAITING = 1000;
    /// <summary>
    /// Up to six polls one second apart, because the loop condition uses &lt;= and so allows
    /// COUNT_WAITING + 1 sleeps. That blocks the calling thread for at most about six seconds.
    /// </summary>
    private const Int32 COUNT_WAITING = 5;

    private static readonly ILog _log = PluginContext.Log;

    internal static void PrintReceipt(ECRCommXLib.IBPOS1Lib ecrInst, IReceiptPrinter printer, Merchant merchant)
    {
        _log.StartMethod();

        WaitingReceiptFromECR(ecrInst);

        // Still null after the wait means the terminal produced no receipt. The connection is
        // closed before throwing, so no connection stays open.
        if (ecrInst.Receipt is null)
        {
            _log.DebugError(
                $"{nameof(ecrInst)}.{nameof(ecrInst.Receipt)} is null",
                (object)null);

            ecrInst.CommClose();

            // The response code selects the message. An unknown or missing code gives the generic
            // system-failure text.
            throw new PaymentActionFailedException(Error.GetErrorCode(ecrInst.ResponseCode), false);
        }

        // Формирования документа для печати
        var slip = GetDocTyPrint(ecrInst.Receipt);

        // Печатаем слип
        PrintReceiptSlip(printer, merchant, slip);

        _log.FinishMethod();
    }

    private static void WaitingReceiptFromECR(ECRCommXLib.IBPOS1Lib ecrInst)
    {
        var countWaiting = 0;
        while (ecrInst.Receipt is null && countWaiting <= COUNT_WAITING)
        {
            countWaiting++;
            Thread.Sleep(MILISECOND_WAITING);
        }
    }

    /// <summary>
    /// Splits on Environment.NewLine and drops empty lines. For example, "A\r\n\r\nB" becomes doc
    /// with two left elements, A and B.
    /// </summary>
    public static ReceiptSlip GetDocTyPrint(string receipt)
    {
        var listTextReceipt = receipt
            .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
            .ToList();

        var elementTextReceipt = new XElement("doc");

        foreach (var text in listTextReceipt)
        {
            var el = new XElement("left")
            { Value = text };

            elementTextReceipt.Add(el);
        }

        return new ReceiptSlip { Doc = elementTextReceipt };
    }

    /// <summary>
    /// Печать слипа
    /// </summary>
    /// <param name="printer">Настройка принтера</param>
    /// <param name="slip">Чек</param>
    private static void PrintReceiptSlip(IReceiptPrinter printer, Merchant merchant, ReceiptSlip slip)
    {
        // Without a printer, nothing is printed and no error is raised.
        if (printer is null)
        {
            PluginContext.Log.Info($"printer is null");
            return;
        }

        if (merchant.EmbedCheque)
        {
            try
            {
                // A SlipCount of zero or less prints nothing.
                for (var i = 0; i < merchant.SlipCount; i++)
                {
                    PluginContext.Log.Info(string.Format("PrintReceiptSlip:: slip is :\n{0}", slip.Doc));
                    printer.Print(slip);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so a failed print ends the loop and
                // the remaining copies are skipped.
                PluginContext.Log.Warn("PrintReceiptSlip :error " + ex.Message);
            }
        }
    }
}
