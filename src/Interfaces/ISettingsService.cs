/*
 * The plugin's settings and its merchant list. Validator reads every property declared here; a
 * property marked Nullable may stay empty: Ip and Port, which a terminal on a COM port leaves empty.
 */
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.ECRCommXPlugin.Attributes;
using Resto.Front.Api.ECRCommXPlugin.Models;

namespace Resto.Front.Api.ECRCommXPlugin.Interfaces
{
    interface ISettingsService
    {
        string DefaultCashRegisterName { get; }
        bool UseIpConnection { get; }
        [Nullable(nameof(Ip))]
        string Ip { get; }
        [Nullable(nameof(Port))]
        string Port { get; }
        int COM { get; }
        string AcquirerId { get; }
        bool UseMultiTerminalMerchantId { get; }
        byte MerchantId { get; }
        bool PrintSlips { get; }
        TimeSpan TimeOut { get; }
        IEnumerable<MerchantSettings> GetMerchantSettings();
        bool TryGetMerchant(IPointOfSale pointOfSale, ILog log, out MerchantSettings merchantSettings);
    }
}
