/*
 * Stand-in for the point-of-sale front program that loads the plug-in: it does the host's part and
 * no more. It hands PluginContext its services (all of them this one class), creates the real
 * ECRCommXPlugin and runs typed commands on it. Notifications, popups and printed slips go to the
 * output; a number dialog reads one line of the input, an empty line or a non-number meaning
 * cancel. The log goes to Logs/FrontHost.log beside the program.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Resto.Front.Api;
using Resto.Front.Api.Data.Cheques;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.View;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.UI;

namespace FrontHost
{
    /// <summary>
    /// Host plays every host service itself, so the same object goes to PluginContext.Initialize
    /// four times and acts as the printer and view manager on each call into the plug-in.
    /// </summary>
    public sealed class Host : ILog, IOperationService, IPluginIntegrationService, INotificationService, IViewManager,
        IReceiptPrinter, IHostTerminalSettings
    {
        /// <summary>
        /// Each instance gets a new Guid, so two points of sale with the same name still have
        /// different Ids.
        /// </summary>
        private sealed class PointOfSale : IPointOfSale
        {
            public PointOfSale(string name) => Name = name;
            public Guid Id { get; } = Guid.NewGuid();
            public string Name { get; }
        }

        private sealed class Order : IOrder
        {
        }

        /// <summary>
        /// Keeps the sum and point of sale so that "refund N" can repeat them. RollbackData is
        /// whatever the payment system wrote into the context while paying.
        /// </summary>
        private sealed class Payment : IPaymentDataContext
        {
            public decimal Sum;
            public IPointOfSale PointOfSale;
            public string RollbackData { get; set; }
        }

        private readonly TextReader _input;
        private readonly TextWriter _output;
        private readonly string _baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        private readonly Subject<(CultureInfo, CultureInfo)> _cultureChanged = new Subject<(CultureInfo, CultureInfo)>();
        private readonly Subject<(IReceiptPrinter, IViewManager)> _cafeSessionClosing = new Subject<(IReceiptPrinter, IViewManager)>();
        /// <summary>
        /// POS-1 is the default for "pay" and "return" when no point of sale is named.
        /// </summary>
        private readonly List<IPointOfSale> _pointsOfSale = new List<IPointOfSale> { new PointOfSale("POS-1"), new PointOfSale("POS-2") };
        /// <summary>
        /// Holds only payments whose Pay call returned without throwing. "refund N" indexes this
        /// list from 1.
        /// </summary>
        private readonly List<Payment> _payments = new List<Payment>();
        private IFrontPlugin _plugin;
        /// <summary>
        /// Shutdown can be requested while the plug-in's constructor is still running and _plugin
        /// is still null. Start checks this flag afterwards for that case.
        /// </summary>
        private bool _shutdownAsked;

        public Host(TextReader input, TextWriter output)
        {
            _input = input;
            _output = output;
            // Write appends to Logs/FrontHost.log. File.AppendAllText fails if the folder is
            // missing, so the folder is created first.
            Directory.CreateDirectory(Path.Combine(_baseDirectory, "Logs"));
        }

        /// <summary>
        /// Kept in registration order; "buttons" lists them from 1, so "press 2" runs the second
        /// entry.
        /// </summary>
        public List<(string Caption, Action<(IViewManager, IReceiptPrinter)> Callback)> Buttons { get; } =
            new List<(string, Action<(IViewManager, IReceiptPrinter)>)>();

        /// <summary>
        /// Keyed by PaymentSystemKey, so registering a second processor with the same key throws.
        /// </summary>
        public Dictionary<string, IExternalPaymentProcessor> PaymentSystems { get; } = new Dictionary<string, IExternalPaymentProcessor>();

        public IReadOnlyList<string> PaymentData => _payments.Select(p => p.RollbackData).ToList();

        /// <summary>
        /// True while something is still subscribed to either the culture or the session-closing
        /// stream.
        /// </summary>
        public bool HasSubscribers => _cultureChanged.HasObservers || _cafeSessionClosing.HasObservers;

        public bool Ended { get; private set; }

        public void Start()
        {
            // Initialize comes first, so PluginContext already holds the services when the
            // plug-in's constructor runs.
            PluginContext.Initialize(this, this, this, this, Shutdown);
            _plugin = new Resto.Front.Api.ECRCommXPlugin.ECRCommXPlugin();
            // A shutdown asked for during construction only set the flag, because there was no
            // plug-in to dispose yet. It is carried out here.
            if (_shutdownAsked)
            {
                End();
            }
        }

        public void Execute(string line)
        {
            // The line splits into at most three words, so in "pay 10.50 Bar 2" the point of sale
            // is "Bar 2". A blank line gives no words, and case null ignores it.
            var words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words.FirstOrDefault())
                {
                    case null:
                        break;
                    case "buttons":
                        for (var i = 0; i < Buttons.Count; i++)
                            _output.WriteLine($"{i + 1}. {Buttons[i].Caption}");
                        break;
                    case "press":
                        // N counts from 1. An index outside the list throws and is reported by the
                        // general catch as "Failed".
                        Buttons[int.Parse(words[1]) - 1].Callback((this, this));
                        break;
                    case "pay":
                        // The payment is recorded only after Pay returns. A decline throws
                        // PaymentActionFailedException before the Add, so nothing is recorded.
                        var payment = new Payment { Sum = Sum(words[1]), PointOfSale = PointOfSaleNamed(words) };
                        PaymentSystem().Pay(payment.Sum, new Order(), Guid.NewGuid(), Guid.NewGuid(), payment.PointOfSale, null, this, this, this, payment);
                        _payments.Add(payment);
                        _output.WriteLine($"Payment {_payments.Count} of {payment.Sum} paid.");
                        break;
                    case "refund":
                        // The stored payment goes back as the context, so the processor can read
                        // the RollbackData that Pay left in it.
                        var paid = _payments[int.Parse(words[1]) - 1];
                        PaymentSystem().ReturnPayment(paid.Sum, Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), paid.PointOfSale, null, this, this, paid);
                        _output.WriteLine($"Payment {words[1]} refunded.");
                        break;
                    case "return":
                        // No context is passed here, so the processor refunds with an empty RRN.
                        PaymentSystem().ReturnPaymentWithoutOrder(Sum(words[1]), Guid.NewGuid(), PointOfSaleNamed(words), null, this, this);
                        _output.WriteLine($"{words[1]} returned.");
                        break;
                    case "close":
                        _cafeSessionClosing.OnNext((this, this));
                        break;
                    case "culture":
                        // Both elements get the same culture. The printed values are the defaults
                        // as subscribers leave them, because the host itself sets nothing. An
                        // unknown name throws and is reported as "Failed".
                        _cultureChanged.OnNext((new CultureInfo(words[1]), new CultureInfo(words[1])));
                        _output.WriteLine($"Culture {CultureInfo.DefaultThreadCurrentCulture}, UI culture {CultureInfo.DefaultThreadCurrentUICulture}");
                        break;
                    case "quit":
                        End();
                        break;
                    default:
                        _output.WriteLine("Commands: buttons, press N, pay SUM [POS], refund N, return SUM [POS], close, culture NAME, quit");
                        break;
                }
            }
            catch (PaymentActionFailedException e)
            {
                _output.WriteLine($"Payment failed: {e.Message}");
            }
            catch (Exception e)
            {
                _output.WriteLine($"Failed: {e.Message}");
            }
        }

        /// <summary>
        /// Sums are parsed with the invariant culture, so "12.50" parses as 12.50 even after
        /// "culture de-DE".
        /// </summary>
        private static decimal Sum(string text) => decimal.Parse(text, CultureInfo.InvariantCulture);

        /// <summary>
        /// With no third word the result is POS-1. An unknown name gets a new PointOfSale that is
        /// not added to _pointsOfSale and has a fresh Id on each call.
        /// </summary>
        private IPointOfSale PointOfSaleNamed(string[] words) =>
            words.Length < 3 ? _pointsOfSale[0] : _pointsOfSale.FirstOrDefault(p => p.Name == words[2]) ?? new PointOfSale(words[2]);

        /// <summary>
        /// Uses whichever registered processor the dictionary yields first. With no registration,
        /// "pay", "refund" and "return" fail with this message.
        /// </summary>
        private IExternalPaymentProcessor PaymentSystem() =>
            PaymentSystems.Values.FirstOrDefault() ?? throw new InvalidOperationException("No payment system is registered.");

        /// <summary>
        /// Passed to PluginContext.Initialize as the plug-in's way to ask the host to end.
        /// </summary>
        private void Shutdown()
        {
            _shutdownAsked = true;
            if (_plugin != null)
            {
                End();
            }
        }

        private void End()
        {
            // _plugin is cleared after disposal, so a later "quit" does not dispose it again.
            // Ended stops Program's read loop.
            _plugin?.Dispose();
            _plugin = null;
            Ended = true;
            _output.WriteLine("The plug-in is disposed; the host ends.");
        }

        public void Info(string message) => Write("INFO", message);
        public void Warn(string message) => Write("WARN", message);
        public void Error(string message) => Write("ERROR", message);
        public void InfoFormat(string format, params object[] args) => Info(string.Format(format, args));
        public void ErrorFormat(string format, params object[] args) => Error(string.Format(format, args));

        /// <summary>
        /// Each message opens, appends to and closes the file, stamped with local time to the
        /// millisecond.
        /// </summary>
        private void Write(string level, string message) =>
            File.AppendAllText(Path.Combine(_baseDirectory, "Logs", "FrontHost.log"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {message}{Environment.NewLine}");

        public void AddNotificationMessage(string message, string source, TimeSpan timeout) => _output.WriteLine($"Notification: {message}");

        public void AddErrorMessage(string message, string source, TimeSpan timeout) => _output.WriteLine($"Error message: {message}");

        public IDisposable AddButtonToPluginsMenu(string caption, Action<(IViewManager vm, IReceiptPrinter printer)> callback)
        {
            var button = (caption, callback);
            Buttons.Add(button);
            // Disposing removes the first entry equal to this caption and callback pair, which
            // takes the button out of the menu.
            return Disposable.Create(() => Buttons.Remove(button));
        }

        public IDisposable RegisterPaymentSystem(IExternalPaymentProcessor paymentProcessor)
        {
            PaymentSystems.Add(paymentProcessor.PaymentSystemKey, paymentProcessor);
            // Disposing removes the entry by key.
            return Disposable.Create(() => PaymentSystems.Remove(paymentProcessor.PaymentSystemKey));
        }

        public IHostTerminalSettings GetHostTerminalSettings() => this;

        public CultureInfo Culture => CultureInfo.CurrentCulture;

        public CultureInfo UICulture => CultureInfo.CurrentUICulture;

        public IReadOnlyList<IPointOfSale> GetHostTerminalPointsOfSale() => _pointsOfSale;

        public string GetDataStorageDirectoryPath() =>
            Directory.CreateDirectory(Path.Combine(_baseDirectory, "Data", "Plugins", "ECRCommXPlugin")).FullName;

        public IObservable<(CultureInfo culture, CultureInfo uiCulture)> CurrentCultureChanged => _cultureChanged;

        public IObservable<(IReceiptPrinter printer, IViewManager vm)> CafeSessionClosing => _cafeSessionClosing;

        public void ShowOkPopup(string title, string message) => _output.WriteLine($"Popup {title}: {message}");

        public void ShowErrorPopup(string message) => _output.WriteLine($"Error popup: {message}");

        /// <summary>
        /// The dialog type is ignored and the input is always read as a number. An empty line, text
        /// or end of input (ReadLine gives null) fails TryParse and returns null, meaning cancel.
        /// For example, "42" returns a result holding 42.
        /// </summary>
        public IInputDialogResult ShowInputDialog(string caption, InputDialogTypes type)
        {
            _output.WriteLine($"{caption}:");
            return long.TryParse(_input.ReadLine(), out var number) ? new NumberInputDialogResult(number) : null;
        }

        public void Print(ReceiptSlip slip)
        {
            _output.WriteLine("----- slip -----");
            // Prints the text of each top-level element of the slip document. A slip without a
            // document prints only the two border lines.
            foreach (var line in slip.Doc?.Elements() ?? Enumerable.Empty<System.Xml.Linq.XElement>())
                _output.WriteLine(line.Value);
            _output.WriteLine("----------------");
        }
    }
}
