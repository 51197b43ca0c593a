/*
 * Handles two menu actions, each run against every configured merchant through
 * IBaseBPOS1Lib.DoOperation: a connection test that shows one popup per merchant, and a reprint of
 * a receipt whose number the user enters.
 */
using Resto.Front.Api.UI;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;
using Resto.Front.Api.ECRCommXPlugin.Resources;
using Resto.Front.Api.Data.View;

namespace Resto.Front.Api.ECRCommXPlugin.Service.Project
{
  internal class ButtonMenu : IButtonMenu
  {
    private readonly ISettingsService _settingsService;
    private readonly IBaseBPOS1Lib _baseBPOS1Lib;
    private readonly ILog _log;

    public ButtonMenu(ISettingsService settingsService, IBaseBPOS1Lib baseBPOS1Lib, IPluginContextWrapper pluginContext)
    {
      _settingsService = settingsService;
      _baseBPOS1Lib = baseBPOS1Lib;
      _log = pluginContext.Log;
    }

    public void POSGetInfo(IReceiptPrinter printer, IViewManager vm)
    {
      PluginLog.StartMethod(_log);
      foreach (var merchantSettings in _settingsService.GetMerchantSettings())
      {
        PluginLog.DebugInfo(_log,"ecrInstance.POSGetInfo()");
        var response = _baseBPOS1Lib.DoOperation(ecrInstance =>
        {
          ecrInstance.POSGetInfo();
        },merchantSettings);

        // Each merchant gets its own popup, so with two merchants configured the user sees two
        // results, in settings order.
        if (response.Success)
        {
          vm.ShowOkPopup(Language.CheckConnectionText, Language.TestConnectionOk);
        }
        else
        {
          vm.ShowErrorPopup(Language.TestConnectionError);
        }
      }
      PluginLog.FinishMethod(_log);

    }

    public void PrintReceiptCopy(IReceiptPrinter printer, IViewManager viewManager)
    {
      PluginLog.StartMethod(_log);
      var dialogResult = viewManager.ShowInputDialog(Language.CaptionWinNumberCheck, InputDialogTypes.Number);

      // Cancelling the dialog, or any result that is not a number, ends the method before any
      // terminal call.
      if (dialogResult is not NumberInputDialogResult numCheck)
      {
        PluginLog.FinishMethod(_log, "input number is 0");
        return;
      }

      PluginLog.DebugInfo(_log,"input number is", numCheck.Number);

      foreach (var merchantSettings in _settingsService.GetMerchantSettings())
      {
        // The same number, cast to uint, is sent to every merchant. The responses are not checked,
        // so the user gets no feedback from this action.
        PluginLog.DebugInfo(_log,$"ecrInstance.ReqReceiptByInv({(uint)numCheck.Number}, {merchantSettings.MerchantId})");
        _baseBPOS1Lib.DoOperation(ecrInstance =>
        {
          ecrInstance.ReqReceiptByInv((uint)numCheck.Number, merchantSettings.MerchantId);
        },merchantSettings);
      }

      PluginLog.FinishMethod(_log);
    }
  }
}
