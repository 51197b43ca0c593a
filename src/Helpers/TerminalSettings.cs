/*
 * Holds terminal connection and slip options, copied from the application's saved settings when
 * constructed and named for JSON by Newtonsoft.Json.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Resto.Front.Api.ECRCommXPlugin.Helpers {
    internal class TerminalSettings {
        internal TerminalSettings() {
            MerchantId = Properties.Settings.Default.MerchIdx;
            SlipCount = Properties.Settings.Default.SlipCount;
            EmbedCheque = Properties.Settings.Default.EmbedCheque;
            PrintReceipt = Properties.Settings.Default.PrintReceipt;
            Port = Properties.Settings.Default.port;
            UseIP = Properties.Settings.Default.use_ip;
            // IP depends on UseIP, so UseIP must be assigned first; when UseIP is false, IP is an
            // empty string.
            IP = UseIP ? Properties.Settings.Default.ip : String.Empty;
        }

        /// <summary>
        /// JsonProperty lets Newtonsoft.Json include these internal properties, which it otherwise
        /// skips.
        /// </summary>
        [JsonProperty("MerchantId")]
        internal byte MerchantId { get; set; }
        [JsonProperty("SlipCount")]
        internal Int32 SlipCount { get; set; }
        [JsonProperty("EmbedCheque")]
        internal bool EmbedCheque { get; set; }
        [JsonProperty("PrintReceipt")]
        internal bool PrintReceipt { get; set; }

        [JsonProperty("Port")]
        internal Int32 Port { get; set; }
        [JsonProperty("UseIP")]
        internal bool UseIP { get; set; }
        [JsonProperty("IP")]
        internal string IP { get; set; }
        /// <summary>
        /// The constructor leaves Merchants null until it is assigned or deserialized.
        /// </summary>
        [JsonProperty("Merchants")]
        internal IList<Merchant> Merchants { get; set; }
    }
}
