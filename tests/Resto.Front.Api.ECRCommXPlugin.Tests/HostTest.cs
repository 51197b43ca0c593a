/*
 * Runs the plug-in as the program joins it: the example host hands PluginContext its services and
 * creates ECRCommXPlugin; a test types the host's commands and reads what the host shows. The
 * plug-in's settings (their defaults, which are src/app.config's values) are reset around every test;
 * PluginContext and the terminal hold one state per process, so the tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using FrontHost;
using Resto.Front.Api.ECRCommXPlugin.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Resto.Front.Api.ECRCommXPlugin.Tests
{
    public abstract class HostTest : IDisposable
    {
        private sealed class Lines : TextReader
        {
            public readonly Queue<string> Typed = new Queue<string>();
            public override string ReadLine() => Typed.Count > 0 ? Typed.Dequeue() : null;
        }

        private readonly Lines _input = new Lines();
        private readonly StringWriter _output = new StringWriter();
        protected Host Host;

        protected HostTest()
        {
            Settings.Default.Reload();
        }

        protected string Start(params (string Name, object Value)[] settings)
        {
            foreach (var (name, value) in settings)
                Settings.Default[name] = value;
            Host?.Execute("quit");
            Host = new Host(_input, _output);
            return Shown(() => Host.Start());
        }

        /// <summary>
        /// Types the commands, with the lines that the host's number dialog reads, and returns what
        /// the host showed meanwhile.
        /// </summary>
        protected string Type(string command, params string[] dialogLines)
        {
            foreach (var line in dialogLines)
                _input.Typed.Enqueue(line);
            return Shown(() => Host.Execute(command));
        }

        protected static string Invoice(string shown) => Regex.Match(shown, @"INVOICE (\d+)").Groups[1].Value;

        private string Shown(Action action)
        {
            var from = _output.GetStringBuilder().Length;
            action();
            return _output.ToString().Substring(from);
        }

        public void Dispose()
        {
            if (Host is { Ended: false })
                Host.Execute("quit");
            Settings.Default.Reload();
        }
    }
}
