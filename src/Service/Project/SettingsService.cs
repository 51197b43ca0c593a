/*
 * Reads the connection and merchant options from application settings and builds the merchant list
 * once, then caches it. In single mode the list holds one merchant named DefaultCashRegisterName,
 * built from the individual connection fields. In multi mode each string in MerchantIds is turned
 * into a merchant by MerchantSettings.Create. TryGetMerchant uses this list to find the merchant
 * for a point of sale by matching cash register names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.ECRCommXPlugin.Extensions;
using Resto.Front.Api.ECRCommXPlugin.Interfaces;
using Resto.Front.Api.ECRCommXPlugin.Models;
using Resto.Front.Api.ECRCommXPlugin.Properties;

namespace Resto.Front.Api.ECRCommXPlugin.Service.Project
{
  internal class SettingsService : ISettingsService
  {
    public string DefaultCashRegisterName => "DefaultCashRegisterName";
    public bool UseIpConnection => Settings.Default.UseIpConnection;
    public string Ip => Settings.Default.Ip;
    public string Port => Settings.Default.Port;
    public int COM => Settings.Default.COM;
    public string AcquirerId => Settings.Default.NameBank;
    public bool UseMultiTerminalMerchantId => Settings.Default.UseMultiTerminalMerchantId;
    public byte MerchantId => Settings.Default.DefaultMerchant;
    public bool PrintSlips => Settings.Default.PrintSlips;
    public TimeSpan TimeOut => Settings.Default.TimeOut;
    /// <summary>
    /// Null until the first GetMerchantSettings call. After that, settings changes are not picked
    /// up by that method.
    /// </summary>
    IEnumerable<MerchantSettings> _bufferMerchantSettings;


    public IEnumerable<MerchantSettings> GetMerchantSettings()
    {
      if (_bufferMerchantSettings != null) return _bufferMerchantSettings;

      // Set to empty before building. If building throws, later calls return the empty list
      // instead of retrying.
      _bufferMerchantSettings = Array.Empty<MerchantSettings>();
      try
      {
        // In multi mode the Select is lazy, so the strings are parsed each time the result is
        // enumerated, not inside this try block.
        return _bufferMerchantSettings = (!UseMultiTerminalMerchantId
          ? new[] { MerchantSettings.Create(DefaultCashRegisterName, MerchantId, 
            UseIpConnection, Ip, Port, COM, AcquirerId) }
          : Settings.Default.MerchantIds.Cast<string>().Select(MerchantSettings.Create)) ??
          Array.Empty<MerchantSettings>();
      }
      catch (Exception ex)
      {
        throw new PluginSettingsException(ex.Message);
      }
    }
    
    public bool TryGetMerchant(IPointOfSale pointOfSale, ILog log,
      out MerchantSettings merchantSettings)
    {
      PluginLog.StartMethod(log);
      var cashRegisterName = DefaultCashRegisterName;

      if (UseMultiTerminalMerchantId)
      {
        PluginLog.DebugInfo(log, "UseMultiTerminalMerchantId is true, cashRegisterName is " + pointOfSale.Name);
        cashRegisterName = pointOfSale.Name;
      }

      // In single mode the constant name always matches the single entry. In multi mode an entry's
      // register name must equal the point of sale's name exactly, and the first match wins. With
      // no match the method returns false and sets merchantSettings to null.
      merchantSettings = GetMerchantSettings().FirstOrDefault(x => x.CashRegisterName == cashRegisterName);
      PluginLog.FinishMethod(log, nameof(merchantSettings),merchantSettings);
      return merchantSettings != null;
    }
  }
}
