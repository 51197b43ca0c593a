/*
 * One terminal connection and merchant of a cash register. Create builds it from the single-terminal
 * settings, or from one MerchantIds entry: the same seven values separated by '|', in the order
 * name|merchantId|useIpConnection|ip|port|com|acquirerId.
 */
namespace Resto.Front.Api.ECRCommXPlugin.Models
{
    sealed class MerchantSettings
    {
        public string CashRegisterName { get; private set; }
        public byte MerchantId { get; private set; }
        public bool UseIpConnection { get; private set; }
        public string Ip { get; private set; }
        public string Port { get; private set; }
        public int COM { get; private set; }
        public string AcquirerId { get; private set; }

        internal static MerchantSettings Create(string cashRegisterName, byte merchantId, bool useIpConnection,
            string ip, string port, int com, string acquirerId)
        {
            return new MerchantSettings
            {
                CashRegisterName = cashRegisterName,
                MerchantId = merchantId,
                UseIpConnection = useIpConnection,
                Ip = ip,
                Port = port,
                COM = com,
                AcquirerId = acquirerId
            };
        }

        internal static MerchantSettings Create(string merchantIdsEntry)
        {
            var values = merchantIdsEntry.Split('|');
            return Create(values[0], byte.Parse(values[1]), bool.Parse(values[2]), values[3], values[4],
                int.Parse(values[5]), values[6]);
        }
    }
}
