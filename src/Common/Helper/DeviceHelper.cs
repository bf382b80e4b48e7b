/*
 * Reads a barcode and a quantity from one line of a device import file, with the column layout
 * picked by DeviceImportType, and builds the header and item lines used to export to those
 * devices. GetBarcode and GetQuantity each parse the same row and type on their own. Both log any
 * exception and return an empty barcode or a zero quantity. A separate group of methods builds a
 * machine-bound SHA-256 hex string: GetSerialMother reads the motherboard serial through WMI,
 * GetActivationKey hashes it, and GetKey hashes that hash together with a caller string.
 */
using Common.Enum;
using Common.Helper.Extention;
using Common.Model;
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace Common.Helper
{
    public static class DeviceHelper
    {
        /// <summary>
        /// Returns the trimmed barcode, or "" when the row is empty or parsing throws.
        /// </summary>
        public static string GetBarcode(string row, DeviceImportType type)
        {
            try
            {
                string barcode = "";


                if (row.IsNullOrEmpties())
                    return "";

                switch (type)
                {
                    // These three layouts are '|'-separated, and the barcode is the first field.
                    case DeviceImportType.Carlo: 
                    case DeviceImportType.Datalogic_Italy:
                    case DeviceImportType.Datalogic_Spain:
                        string[] fields = row.Split('|');
                        barcode = fields[0];
                        break;

                    case DeviceImportType.Metal_PDT:
                        // Rows starting with 'i' or 'I' are fixed-width, with the barcode in
                        // characters 23 to 35; other rows are comma-separated, with the barcode in
                        // the first field.
                        if (row.ToLower().StartsWith("i"))
                        {
                            barcode = row.Substring(23, 13);
                        }
                        else
                        {
                            barcode = row.Split(',')?[0] ?? "";
                        }

                        break;

                    case DeviceImportType.Metal_PPT:
                        barcode = row.Left(13).Right(6);
                        break;
                    case DeviceImportType.VC:
                        // VC rows hold the barcode in characters 5 to 17.
                        barcode = row.Substring(5, 13);


                        break;

                    default:
                        barcode = row.Left(13);
                        break;
                }

                // A code padded with five leading zeros is cut down to what Right(8) returns,
                // whatever the layout.
                if(barcode.StartsWith("00000"))
                {
                    barcode = barcode.Right(8);
                }


                return barcode.Trim();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return "";
            }
        }
        /// <summary>
        /// Returns 0 for an empty row or on any exception, and 1 where a layout's quantity field is
        /// blank or not a number through ToIntOrNull.
        /// </summary>
        public static int GetQuantity(string row, DeviceImportType type)
        {
            try
            {
                int quantity = 1;
                if (row.IsNullOrEmpties())
                    return 0;

                switch (type)
                {
                    case DeviceImportType.VC:
                        // VC quantity is everything from character 20 to the end, trimmed.
                        quantity = row.Substring(20).Trim().ToInt();
                        break;

                    case DeviceImportType.Carlo:
                    case DeviceImportType.Datalogic_Italy:
                    case DeviceImportType.Datalogic_Spain:
                        string[] fields = row.Split('|');
                        // A row with no '|' splits into one field, so fields[1] throws and the
                        // catch returns 0 rather than 1.
                        quantity = fields?[1].ToIntOrNull() ?? 1;
                        break;

                    case DeviceImportType.Metal_PDT:
                        if (row.ToLower().StartsWith("i"))
                        {
                            // Characters 36 to 41; int.Parse throws on anything but an integer,
                            // which gives 0.
                            quantity = int.Parse(row.Substring(36, 6));
                        }
                        else
                        {
                            string[] commaFields = row.Split(',');
                            quantity = commaFields?[1].ToIntOrNull() ?? 1;
                        }

                        break;

                    case DeviceImportType.Metal_PPT:
                        quantity = row.Substring(14).Trim().ToIntOrNull() ?? 1;
                        break;

                    default:
                        quantity = row.Substring(20).Trim().ToInt();
                        break;

                }

                return quantity;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }

           
        }




        /// <summary>
        /// Formats each byte as two uppercase hex digits joined by colons, e.g. {0x0A, 0xFF} gives
        /// "0A:FF".
        /// </summary>
        private static string AddressBytesToString(byte[] addressBytes)
        {
            return string.Join(":", addressBytes.Select(b => b.ToString("X2")).ToArray());
        }


        private static string GetActivationKey()
        {
            return GetHashString(GetSerialMother());
        }

        /// <summary>
        /// Returns the serial of the last Win32_BaseBoard instance WMI reports, or "Errore" when
        /// none is found or the query throws.
        /// </summary>
        public static string GetSerialMother()
        {
            // A single space marks "not read yet", so the check below can tell it apart from a
            // real serial.
            string idMb = " ";
            ManagementObjectSearcher SearchMb = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard");
            try
            {
                foreach (ManagementObject WmiMotBoard in SearchMb.Get())
                {
                    // A null SerialNumber makes ToString throw, which lands in the catch and so
                    // yields "Errore".
                    idMb = WmiMotBoard["SerialNumber"].ToString();
                }
            }
            catch (Exception)
            {
                idMb = " ";
            }

            if (idMb != " ")
            {
                return idMb;
            }
            else
            {
                return "Errore";
            }
        }

        /// <summary>
        /// SHA-256 of the UTF-8 bytes, always 32 bytes.
        /// </summary>
        public static byte[] GetHash(string inputString)
        {
            using (HashAlgorithm algorithm = SHA256.Create())
                return algorithm.ComputeHash(Encoding.UTF8.GetBytes(inputString));
        }

        /// <summary>
        /// Lowercase hex of GetHash, always 64 characters.
        /// </summary>
        public static string GetHashString(string inputString)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in GetHash(inputString))
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }



        /// <summary>
        /// Hashes the motherboard hash followed by s; when the serial can't be read, the inner hash
        /// is of "Errore", so the result then depends only on s.
        /// </summary>
        public static string GetKey(string s)
        {
            return GetHashString(GetActivationKey() + s);
        }
        /// <summary>
        /// Only Carlo has a header line; every other type returns null.
        /// </summary>
        public static string GetHeaderExport(Common.Enum.DeviceImportType type)
        {
            string header = null;
            switch (type)
            {
                case DeviceImportType.Carlo:
                    header = "Barcode|Descrizione|Stock|Prezzo|Note";
                    break;
                case DeviceImportType.Datalogic_Italy:
                case DeviceImportType.Datalogic_Spain:
                    break;
                case Common.Enum.DeviceImportType.VC:
                    break;
                case DeviceImportType.Metal_PDT:
                    break;
                case DeviceImportType.Metal_PPT:
                    break;
                default:
                    break;
            }

            return header;
        }



        /// <summary>
        /// Returns null when the item is null, has no barcode, or the type has no export format.
        /// </summary>
        public static string GetExportRow(Common.Enum.DeviceImportType type, ItemForExportDeviceModel item)
        {

            switch (type)
            {
                case Common.Enum.DeviceImportType.Carlo:
                    if (item != null && !string.IsNullOrEmpty(item.Barcode))
                    {
                        // ToString("0.00") uses the current culture, so the decimal separator
                        // follows the machine settings.
                        return $"{item.Barcode}|{item.Description}|{item.Quantity.ToString("0.00")}|{item.Price.ToString("0.00")}|.";
                    }
                    break;
                case Common.Enum.DeviceImportType.Datalogic_Italy:
                case Common.Enum.DeviceImportType.Datalogic_Spain:
                    if (item != null && !string.IsNullOrEmpty(item.Barcode))
                    {
                        return $"{item.Barcode}|{item.Description}|{item.Price.ToString("0.00")}|{item.Price.ToString("0.00")}";
                    }
                    break;
                case Common.Enum.DeviceImportType.VC:
                    break;
                case Common.Enum.DeviceImportType.Metal_PDT:
                    break;
                case Common.Enum.DeviceImportType.Metal_PPT:
                    break;
                default:
                    break;
            }
            return null;
        }
    }
}
