/*
 * The rules that the plug-in's operations rest on: error texts, money conversion, the slip's
 * retries, and the responses built from the terminal.
 */
using System;
using System.IO;
using System.Linq;
using ECRCommXLib;
using FrontHost;
using Resto.Front.Api.ECRCommXPlugin.Errors;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Models;
using Resto.Front.Api.ECRCommXPlugin.Service.Project;
using Xunit;

namespace Resto.Front.Api.ECRCommXPlugin.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// A host over TextReader.Null and TextWriter.Null discards all log output; it is reused
        /// for every logger argument below.
        /// </summary>
        private readonly Host _log = new Host(TextReader.Null, TextWriter.Null);

        [Fact]
        public void ErrorCode_KnownUnknownAndNull()
        {
            Assert.Equal("Відмовити. Недостатньо коштів на рахунку.", Error.GetErrorCode(51));
            // Code 11 and a null code are both expected to give the same system-failure text.
            Assert.Equal("Помилка. Збій системи.", Error.GetErrorCode(11));
            Assert.Equal("Помилка. Збій системи.", Error.GetErrorCode(null));
        }

        [Fact]
        public void Money_ToCentsRoundsHalfToEven_AndBackToMoney()
        {
            // 12.345 is 1234.5 cents, and the half rounds to the even 1234; 12.50 is exactly 1250,
            // and 12345 cents converts back to 123.45.
            Assert.Equal(1234u, 12.345m.ToCentsUint());
            Assert.Equal(1250u, 12.50m.ToCentsUint());
            Assert.Equal(123.45m, 12345u.ToMoneyDecimal());
            Assert.Equal(0m, 0u.ToMoneyDecimal());
        }

        [Fact]
        public void PrintSlip_RetriesOnlyFailures_UpToThreeAttempts()
        {
            // The plug-in context is initialized with the discarding host before the wrapper and
            // PrintSlip are created.
            PluginContext.Initialize(_log, _log, _log, _log, null);
            var printSlip = new PrintSlip(new PluginContextWrapper(), null);

            // Together these checks mean a failure on attempt 2 retries, a failure on attempt 3
            // stops (three attempts at most), and a success never retries.
            Assert.True(printSlip.ShouldRetry(2, false));
            Assert.False(printSlip.ShouldRetry(3, false));
            Assert.False(printSlip.ShouldRetry(1, true));
        }

        [Fact]
        public void Response_ErrorJoinsTheTerminalsTextWithTheCodesText()
        {
            var terminal = new BPOS1LibClass();
            // The empty port makes the open fail, so the terminal carries its own error text.
            terminal.CommOpenTCP("127.0.0.1", "");

            // The terminal's message and the code's text are joined with a comma.
            Assert.Equal("No port or address to connect,Відсутній звязок з пристроєм", Response.CreateError(terminal).Error);
            Assert.Equal("bPOS1Lib is null.", Response.CreateError(null).Error);
        }

        [Fact]
        public void Response_SlipHasOneLineAPerReceiptLine_AndNoneWithoutReceipt()
        {
            var terminal = new BPOS1LibClass();
            terminal.CommOpenAuto(115200);
            terminal.Purchase(990, 0, 0);

            var slip = Response.Create(terminal).GetSlip(_log);

            // Each receipt line, split on Environment.NewLine, must appear in order as one "left"
            // element.
            Assert.Equal(terminal.Receipt.Split(new[] { Environment.NewLine }, StringSplitOptions.None), slip.Doc.Elements("left").Select(e => e.Value));
            // An error response builds a slip with a null Doc.
            Assert.Null(Response.CreateError(terminal).GetSlip(_log).Doc);
        }
    }
}
