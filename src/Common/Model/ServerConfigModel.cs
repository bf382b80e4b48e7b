/*
 * Serializable server settings for electronic prices: an enable flag, the kind of service, its
 * address, and a username and password.
 */
using System;
using Common.Enum;

namespace Common.Model
{
    [Serializable]
    public class ServerConfigModel : Models
    {
        public bool ElectronicPriceEnabled { get; set; }

        public ElectronicPriceType ElectronicPriceType { get; set; }

        public string ElectronicPriceAddress { get; set; }

        public string ElectronicPriceUsername { get; set; }

        public string ElectronicPricePassword { get; set; }
    }
}
