/*
 * Runs the short X report (batch totals), the full X report (batch journal) and the Z report
 * (settlement). Each public method passes a lambda to BaseReport. BaseReport walks every
 * configured merchant, runs the lambda through DoOperation with that merchant's id, and, when
 * PrintSlips is on, fetches the terminal's slip through IPrintSlip and prints it on the given
 * printer. Merchants are handled one after another on the calling thread, so each one's slip
 * retries and waits add to the total time.
 */
using System;
using Resto.Front.Api.UI;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;
using Resto.Front.Api.ECRCommXPlugin.Models;

namespace Resto.Front.Api.ECRCommXPlugin.Service.Project
{
  internal class Report : IReport
  {
    private readonly ISettingsService _settingsService;
    private readonly IBaseBPOS1Lib _baseBPOS1Lib;
    private readonly IPrintSlip _printReceipt;
    private readonly ILog _log;

    public Report(IPluginContextWrapper pluginContext, ISettingsService settingsService, IBaseBPOS1Lib baseBPOS1Lib, IPrintSlip printReceipt)
    {
      _settingsService = settingsService;
      _baseBPOS1Lib = baseBPOS1Lib;
      _printReceipt = printReceipt;
      _log = pluginContext.Log;
    }

    public void DoXReportShort(IReceiptPrinter printer, IViewManager vm)
    {
      PluginLog.StartMethod(_log);
      BaseReport(( ecrInstance,  merchantId) => ecrInstance.PrintBatchTotals(merchantId), printer);
      PluginLog.FinishMethod(_log);
    }

    public void DoXReportFull(IReceiptPrinter printer, IViewManager vm)
    {
      PluginLog.StartMethod(_log);
      BaseReport(( ecrInstance,  merchantId) => ecrInstance.PrintBatchJournal(merchantId), printer);
      PluginLog.FinishMethod(_log);
    }

    public void DoZReport(IReceiptPrinter printer, IViewManager vm)
    {
      PluginLog.StartMethod(_log);
      BaseReport(( ecrInstance,  merchantId) => ecrInstance.Settlement(merchantId), printer);
      PluginLog.FinishMethod(_log);
    }

    public void BaseReport(Action<ECRCommXLib.BPOS1Lib, byte> reportAction, IReceiptPrinter printer)
    {
      PluginLog.StartMethod(_log);
      foreach (var merchantSettings in _settingsService.GetMerchantSettings())
      {
        PluginLog.DebugInfo(_log, $"{reportAction.Method.Name}({merchantSettings.MerchantId})");
        // The operation's response is not inspected. With PrintSlips on, the slip is requested
        // whatever the outcome.
        _baseBPOS1Lib.DoOperation( ecrInstance => reportAction.Invoke(ecrInstance, merchantSettings.MerchantId), merchantSettings);

        if (_settingsService.PrintSlips)
        {
          var response = _printReceipt.GetSlip(merchantSettings);
          _printReceipt.Print(printer, response);
        }
      }
      PluginLog.FinishMethod(_log);
    }
  }
}
