/*
 * Serializable printer settings that hold a connection type together with a printer path, a
 * network address and a port.
 */
using System;
using StandardHelper.Enum;

namespace Common.Model
{
    [Serializable]
    public class RestaurantPrinterModel : Models
    {
        public PrinterConnectionType ConnectionType { get; set; }

        public string PrinterPath { get; set; }

        public string Address { get; set; }

        public int Port { get; set; }
    }
}
