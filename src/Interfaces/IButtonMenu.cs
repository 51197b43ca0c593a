/*
 * Declares two menu actions, each of which takes a receipt printer and a view manager.
 */
using Resto.Front.Api.UI;

namespace Resto.Front.Api.ECRCommXPlugin.Interfaces
{
    interface IButtonMenu
    {
        void POSGetInfo(IReceiptPrinter printer, IViewManager vm);
        void PrintReceiptCopy(IReceiptPrinter printer, IViewManager viewManager);
    }
}
