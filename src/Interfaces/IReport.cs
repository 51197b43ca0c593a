/*
 * Declares the three report actions, each of which takes a receipt printer and a view manager.
 */
using Resto.Front.Api.UI;

namespace Resto.Front.Api.ECRCommXPlugin.Interfaces
{
    interface IReport
    {
        void DoXReportShort(IReceiptPrinter printer, IViewManager vm);
        void DoXReportFull(IReceiptPrinter printer, IViewManager vm);
        void DoZReport(IReceiptPrinter printer, IViewManager vm);
    }
}
