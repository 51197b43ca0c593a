/*
 * Builds the static Merchants list, which other code reads through GetMerchantByPOS.
 * InitPluginSettings picks one of three sources: a terminalSettings.json file beside the plugin
 * assembly, "name|id" strings from app settings, or a single MerchIdx. Every Merchant copies its
 * connection fields from one TerminalSettings and, when tied to a point of sale, takes that
 * point's trimmed-name match, name and Id. InitPluginSettings must run before GetMerchantByPOS;
 * nothing here clears Merchants, so a second call appends to the existing entries.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Resto.Front.Api.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Resto.Front.Api.Data.Organization;

namespace Resto.Front.Api.ECRCommXPlugin.Helpers
{
    /// <summary>
    /// Maps the JSON key "Merchants" onto a single Merchant object.
    /// </summary>
    class MerchantsJson
    {
        [JsonProperty("Merchants")]
        public Merchant Merchant { get; set; }
    }

    /// <summary>
    /// One terminal configuration for a point of sale; Name and Guid come from the matched point of
    /// sale, the rest from its TerminalSettings.
    /// </summary>
    class Merchant
    {
        /// <summary>
        /// Compared with IPointOfSale.Id in GetMerchantByPOS; set to new Guid() when the merchant
        /// has no point of sale.
        /// </summary>
        internal Guid Guid { get; set; }

        /// <summary>
        /// Newtonsoft.Json reads non-public properties when they carry JsonProperty, so Id and Name
        /// bind even though they are internal.
        /// </summary>
        [JsonProperty("Id")]
        internal byte Id { get; set; }

        [JsonProperty("Name")]
        internal string Name { get; set; }

        internal int SlipCount { get; set; }

        internal bool EmbedCheque { get; set; }

        internal bool PrintReceipt { get; set; }

        internal int Port { get; set; }

        internal bool UseIP { get; set; }

        internal string IP { get; set; }    

    }

    static class SettingsProvider
    {
        /// <summary>
        /// In JSON mode the deserialized list replaces this one; otherwise one entry is appended
        /// per InitPluginSettings call.
        /// </summary>
        internal static IList<TerminalSettings> _terminalSettings = new List<TerminalSettings>();

        /// <summary>
        /// InitMerchants(TerminalSettings) replaces this list with a copy sorted by Name.
        /// </summary>
        internal static IList<Merchant> Merchants = new List<Merchant>();

        internal static void InitPluginSettings()
        {
            if (Properties.Settings.Default.UseMultyTerminalSettings)
            {
                PluginContext.Log.Info($"UseMultyTerminalSettings enabled in app.config file. Trying to read custom settings from json");
                GetSettingsFromJSON();
                return;
            }
            // Every merchant created in this branch shares this one TerminalSettings for its
            // connection fields.
            var s = new TerminalSettings();
            if (Properties.Settings.Default.UseMerchants && Properties.Settings.Default.Merchants.Count > 0)
            {
                InitMerchants(s);
            }
            else
            {
                // With no point of sale, the single merchant gets an empty name and new Guid().
                InitMerchant(s, Properties.Settings.Default.MerchIdx, null);
            }
            _terminalSettings.Add(s);
            PluginContext.Log.InfoFormat($"Terminal settings initialised successfully");
        }

        internal static Merchant GetMerchantByPOS(IPointOfSale pos)
        {
            // With exactly one merchant it is returned whatever pos is passed, so Id matching only
            // matters with two or more; with none, the lookup below finds nothing and throws.
            if (Merchants.Count == 1)
                return Merchants.FirstOrDefault();
            var merchant = Merchants.Where(x => x.Guid == pos.Id).FirstOrDefault();
            if (merchant != null)
            {
                PluginContext.Log.InfoFormat("Merchant {0} with Id {1} selected", merchant.Name, merchant.Id);
                return merchant;
            }

            // Reached when no merchant's Guid equals pos.Id.
            throw new PluginSettingsException("Can't find merchant {0} in settings", pos.Name);
        }

        private static void GetSettingsFromJSON()
        {
            if (_terminalSettings == null)
            {
                PluginContext.Log.Error($"{nameof(_terminalSettings)} is null");
                throw new ArgumentNullException(nameof(_terminalSettings));
            }
            try
            {
                // The file is expected in the directory of the plugin assembly, not the host's
                // working directory.
                var jsonPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "terminalSettings.json");
                PluginContext.Log.InfoFormat("Trying to read settings from {0}", jsonPath);
                var jsonText = File.ReadAllText(jsonPath);
                PluginContext.Log.InfoFormat("Settings readed successfully");
                // Newtonsoft returns null for a JSON literal null; InitMerchants() checks for that
                // before iterating.
                _terminalSettings = JsonConvert.DeserializeObject<IList<TerminalSettings>>(jsonText);
                PluginContext.Log.InfoFormat("Settings deserialized successfully");
                PluginContext.Log.InfoFormat("Trying to fill merchants");
                InitMerchants();
            }
            catch (Exception ex)
            {
                // Any failure, whether a missing file, bad JSON or merchant filling, is rethrown
                // as PluginSettingsException carrying only the message, which the plugin
                // constructor logs as a warning.
                throw new PluginSettingsException(ex.Message);
            }
        }

        /// <summary>
        /// Pairs every host point of sale with every "name|id" string. For example, "POS-1|3"
        /// creates merchant 3 for a point named "POS-1 ". A point that matches two strings yields
        /// two merchants.
        /// </summary>
        private static void InitMerchants(TerminalSettings terminalSettings)
        {
            try
            {
                var posList = PluginContext.Operations.GetHostTerminalPointsOfSale();
                foreach (var pos in posList)
                {
                    foreach (var m in Properties.Settings.Default.Merchants)
                    {
                        string name = m.Split('|')[0];
                        // byte.Parse throws for text that is not a number from 0 to 255; the catch
                        // below rethrows it as PluginSettingsException.
                        byte id = byte.Parse(m.Split('|')[1]);
                        // Both sides are trimmed, but the comparison stays case-sensitive.
                        if (pos.Name.Trim() == name.Trim())
                        {
                            InitMerchant(terminalSettings, id, pos);
                            PluginContext.Log.InfoFormat("POS {0} merchant {1} point of sale {2}", name, id, pos.Name);
                        }
                    }
                }
                if (Merchants.Count > 0)
                {
                    // Sorting builds a new list, so Merchants is reassigned rather than reordered
                    // in place.
                    Merchants = Merchants.OrderBy(x => x.Name).ToList();
                    PluginContext.Log.InfoFormat($"{Merchants.Count} merchants initialised successfully");
                    return;
                }

                // No merchants is logged as an error without throwing; GetMerchantByPOS throws
                // later instead.
                PluginContext.Log.ErrorFormat($"{Merchants.Count} merchants initialised. Check app.config");
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.ToString());
                throw new PluginSettingsException(ex.Message);
            }
        }

        /// <summary>
        /// For each TerminalSettings, either each listed merchant is bound to the first point of
        /// sale with the same trimmed name, or, when the list is empty, a single merchant is made
        /// from MerchantId.
        /// </summary>
        private static void InitMerchants()
        {
            var posList = PluginContext.Operations.GetHostTerminalPointsOfSale();
            if (_terminalSettings != null)
            {
                foreach (var ts in _terminalSettings)
                {
                    if (ts.Merchants != null && ts.Merchants.Count > 0)
                    {
                        foreach (var merchant in ts.Merchants)
                        {
                            var pos = posList.Where(y => y.Name.Trim() == merchant.Name.Trim()).FirstOrDefault();
                            // Listed merchants whose name matches no point of sale are skipped
                            // without logging.
                            if (pos != null)
                            {
                                InitMerchant(ts, merchant.Id, pos);
                            }
                        }
                        // continue keeps a TerminalSettings that has a merchant list from also
                        // adding its MerchantId fallback.
                        continue;
                    }
                    InitMerchant(ts, ts.MerchantId, null);
                }

            }
            if (Merchants != null && Merchants.Count > 0)
            {
                PluginContext.Log.InfoFormat($"{Merchants.Count} merchants filled successfully");
                return;
            }

            PluginContext.Log.ErrorFormat($"{Merchants.Count} merchants initialised. Check terminalSettings.json config");
        }

        /// <summary>
        /// IP is blanked when UseIP is false, so the address is only carried for IP connections.
        /// </summary>
        private static void InitMerchant(TerminalSettings terminalSettings, byte merchantId, IPointOfSale pointOfSale = null)
        {
            var m = new Merchant
            {
                Id = merchantId,
                Name = pointOfSale != null ? pointOfSale.Name : string.Empty,
                UseIP = terminalSettings.UseIP,
                IP = terminalSettings.UseIP ? terminalSettings.IP : string.Empty,
                Port = terminalSettings.Port,
                EmbedCheque = terminalSettings.EmbedCheque,
                SlipCount = terminalSettings.SlipCount,
                PrintReceipt = terminalSettings.PrintReceipt,
                Guid = pointOfSale == null ? new Guid() : pointOfSale.Id
            };
            Merchants.Add(m);
        }
    }
}
