/*
 * Runs one terminal operation per call on a fresh ECRCommXLib connection. DoOperation opens the
 * link over TCP or the serial port, as the merchant settings say. It waits for the library to
 * report success, runs the caller's action, waits again and builds the Response. If asked, it
 * confirms the transaction and waits once more. Once the link is opened, a finally block
 * closes the connection. Any wait that fails or times out returns an error Response built from the
 * library's current state.
 */
using Resto.Front.Api.ECRCommXPlugin.Enums;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;
using Resto.Front.Api.ECRCommXPlugin.Models;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using ECRCommXLib;

namespace Resto.Front.Api.ECRCommXPlugin.Service.Project.Communications
{
    internal class BaseBPOS1Lib : IBaseBPOS1Lib, IDisposable
    {
        private readonly ISettingsService _settingsService;

        private readonly string _PathECRLog;

        private const int _bErrLanguageENG = 0;

        private const int _detailedLogLevelWithGetFunction = 2;

        private readonly ILog _log;

        /// <summary>
        /// Created anew by Connect for every operation and set to null by Dispose.
        /// </summary>
        private ECRCommXLib.BPOS1Lib _ecrInstance;

        public BaseBPOS1Lib(IPluginContextWrapper pluginContext, ISettingsService settingsService)
        {
            _settingsService = settingsService;

            _PathECRLog = pluginContext.GetPathECRLog();

            _log = pluginContext.Log;
        }

        public Response DoOperation(Action<BPOS1Lib> action, MerchantSettings merchantSettings, bool needConfirm = false)
        {
            _log.StartMethod($"merchantSettings is", merchantSettings);

            Connect(merchantSettings);

            try
            {
                Response responseError;
                if (!TryOperationConfirm(out responseError))
                {
                    _log.FinishMethod();

                    return responseError;
                }

                action(_ecrInstance);

                if (!TryOperationConfirm(out responseError))
                {
                    _log.FinishMethod();

                    return responseError;
                }

                // The response is built from the library state before Confirm is sent; if the
                // confirmation wait then fails, the error response is returned instead.
                var response = Response.Create(_ecrInstance);

                if (needConfirm)
                {
                    _ecrInstance.Confirm();

                    if (!TryOperationConfirm(out responseError))
                    {
                        _log.FinishMethod();

                        return responseError;
                    }
                }

                _log.FinishMethod("response", response);

                return response;
            }
            finally
            {
                Disconnect();
            }
        }

        private void Connect(MerchantSettings merchantSettings)
        {
            _log.StartMethod();

            _ecrInstance = new ECRCommXLib.BPOS1LibClass();
            _ecrInstance.useLogging(_detailedLogLevelWithGetFunction, _PathECRLog);
            _ecrInstance.SetErrorLang(_bErrLanguageENG);

            if (merchantSettings.UseIpConnection)
            {
                _log.DebugInfo($"IP is {merchantSettings.Ip} PORT is {merchantSettings.Port}");
                _ecrInstance.CommOpenTCP(merchantSettings.Ip, merchantSettings.Port);
            }
            else
            {
                // The serial link always uses 115200 baud; the COM number is narrowed to a byte,
                // so values above 255 wrap.
                int baudRate = 115200;
                _log.DebugInfo($"COM {merchantSettings.COM}, baudRate {baudRate}");
                _ecrInstance.CommOpen((byte)merchantSettings.COM, baudRate);
                _log.DebugInfo();
            }

            _log.FinishMethod();
        }

        private async Task<bool> OperationConfirm()
        {
            _log.StartMethod();

            Stopwatch confirmationTimeout = Stopwatch.StartNew();
            try
            {
                // Polls LastResult once a second. A value of 0 means success and 1 means failure;
                // any other value keeps waiting. The delay comes before the first check, so even a
                // finished operation takes about a second. Elapsed time is checked before
                // LastResult. With a 30-second TimeOut, LastResult is read after roughly 1 to 29
                // seconds, and the wake-up near 30 seconds returns false.
                do
                {
                    await Task.Delay(1000);
                    if (confirmationTimeout.Elapsed >= _settingsService.TimeOut)
                    {
                        _log.DebugError("Confirmation timeout has expired.");
                        return false;
                    }

                    if (_ecrInstance.LastResult == (byte)StatusEcrInstCode.FailureResult)
                    {
                        _log.DebugError("FailureResult");
                        return false;
                    }

                } while (_ecrInstance.LastResult != (byte)StatusEcrInstCode.SuccessResult);
            }
            finally
            {
                confirmationTimeout.Stop();
            }
            _log.FinishMethod("SuccessResult");

            return true;
        }

        private bool TryOperationConfirm(out Response responseError)
        {
            _log.StartMethod();

            // Blocks on the async wait through .Result, so the calling thread is held for the
            // whole polling time.
            if (!OperationConfirm().Result)
            {
                responseError = Response.CreateError(_ecrInstance);

                _log.DebugError($"isOperationConfirm false, response", responseError);

                return false;
            }

            responseError = null;

            _log.FinishMethod("result true");

            return true;
        }

        private void Disconnect()
        {
            _log.StartMethod();

            // Goes through Dispose, which closes the port or socket if a connection exists and
            // drops the instance, so the next operation builds a new one.
            Dispose();

            _log.FinishMethod();
        }

        public void Dispose()
        {
            _ecrInstance?.CommClose();

            _ecrInstance = null;
        }
    }
}
