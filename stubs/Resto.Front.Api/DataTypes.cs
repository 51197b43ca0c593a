/*
 * Stand-in for the host program's plug-in API (Resto.Front.Api): the data, view, attribute and
 * exception types that the plug-in uses, with only the members that it reads or the host fills.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Resto.Front.Api.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
        }
    }
}

namespace Resto.Front.Api.Exceptions
{
    public class PluginSettingsException : Exception
    {
        public PluginSettingsException(string message) : base(message)
        {
        }

        public PluginSettingsException(string format, params object[] args) : base(string.Format(format, args))
        {
        }
    }

    public class PaymentActionFailedException : Exception
    {
        public PaymentActionFailedException(string message) : base(message)
        {
        }

        public PaymentActionFailedException(string message, bool canRetry) : base(message)
        {
        }
    }
}

namespace Resto.Front.Api.UI
{
    using Resto.Front.Api.Data.View;

    public enum InputDialogTypes
    {
        Number,
    }

    public interface IViewManager
    {
        void ShowOkPopup(string title, string message);
        void ShowErrorPopup(string message);
        IInputDialogResult ShowInputDialog(string caption, InputDialogTypes type);
    }
}

namespace Resto.Front.Api.Data.View
{
    public interface IInputDialogResult
    {
    }

    public sealed class NumberInputDialogResult : IInputDialogResult
    {
        public NumberInputDialogResult(long number)
        {
            Number = number;
        }

        public long Number { get; }
    }
}

namespace Resto.Front.Api.Data.Cheques
{
    public sealed class ReceiptSlip
    {
        public XElement Doc { get; set; }
    }
}

namespace Resto.Front.Api.Data.Common
{
    public interface IHostTerminalSettings
    {
        CultureInfo Culture { get; }
        CultureInfo UICulture { get; }
    }
}

namespace Resto.Front.Api.Data.Organization
{
    public interface IPointOfSale
    {
        Guid Id { get; }
        string Name { get; }
    }
}

namespace Resto.Front.Api.Data.Orders
{
    public interface IOrder
    {
    }
}

namespace Resto.Front.Api.Data.Payments
{
    public interface IPaymentItem
    {
    }

    /// <summary>
    /// Data that a payment system keeps with one payment; the host hands it back on the refund.
    /// </summary>
    public interface IPaymentDataContext
    {
        string RollbackData { get; set; }
    }
}

namespace Resto.Front.Api.Data.Security
{
    public interface IUser
    {
    }
}
