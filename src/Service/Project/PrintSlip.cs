/*
 * Fetches the terminal's current receipt, making up to three attempts with a one-second wait after
 * each one, then prints the slip taken from the response. Report calls GetSlip and then Print
 * after each report operation when slip printing is on.
 */
using System;
using System.Threading.Tasks;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;
using Resto.Front.Api.ECRCommXPlugin.Models;

namespace Resto.Front.Api.ECRCommXPlugin.Service.Project
{
  internal sealed class PrintSlip : IPrintSlip
  {
    private const int _millisecondsDelay = 1000;
    private const int _maxAttempts = 3;

    private readonly IBaseBPOS1Lib _baseBPOS1Lib;
    private readonly ILog _log;

    public PrintSlip(IPluginContextWrapper pluginContext, IBaseBPOS1Lib baseBPOS1Lib)
    {
      _baseBPOS1Lib = baseBPOS1Lib;
      _log = pluginContext.Log;
    }
    
    public Response GetSlip(MerchantSettings merchantSettings)
    {
      PluginLog.StartMethod(_log);

      // i counts attempts. With three failures: i becomes 1, then 2, then 3, and ShouldRetry(3,
      // false) is false, so the third failing response is returned.
      var i = 0;
      Response response;
      do
      {
        PluginLog.DebugInfo(_log,"ecrInstance.ReqCurrReceipt()" );
        response = _baseBPOS1Lib.DoOperation(ecrInstance =>
        {
          ecrInstance.ReqCurrReceipt();
        },merchantSettings);
        // Blocks the calling thread for one second after every attempt, including a successful
        // one, so a first-try success still takes at least one second.
        Task.Delay(_millisecondsDelay).Wait();
        i++;
      } while (ShouldRetry( i,response.Success));
      
      PluginLog.FinishMethod(_log);
      return response;
    }

    public bool ShouldRetry(int attemptCount, bool success)
    {
      PluginLog.StartMethod(_log);
      // Retries only on failure. The limit is checked after the increment, so _maxAttempts is the
      // total number of calls, not the number of extra calls.
      var shouldRetry = !success && attemptCount < _maxAttempts;
      PluginLog.FinishMethod(_log,$" shouldRetry={shouldRetry} = {!success} && attemptCount ={attemptCount} < _maxAttempts ={ _maxAttempts}");
      return shouldRetry;
    }
    
    public void Print(IReceiptPrinter receiptPrinter, Response response)
    {
      PluginLog.StartMethod(_log);

      // Failures while extracting or printing the slip are logged and swallowed. A null printer
      // skips printing without an error.
      try
      {
        var slip = response.GetSlip( _log);

        receiptPrinter?.Print(slip);
      }
      catch(Exception ex)
      {
        PluginLog.DebugError(_log, ex, nameof(Print));
      }
      PluginLog.FinishMethod(_log);
    }
  }
}
