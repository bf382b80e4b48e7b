/*
 * Exports item price data for electronic price labels when the server configuration enables it.
 * Send chooses the exporter by ElectronicPriceType, and only Smarti_Kette has one. SendSmartiKette
 * writes a semicolon-separated CSV and an accompanying .flg file under the server base path, in
 * that order. When an address is configured, it then uploads both by FTP in the same order.
 * Failures are logged in SendSmartiKette and rethrown. Send logs them again and reports false.
 */
using Common.Enum;
using Common.Helper;
using Common.Model;
using ServiceStack;
using StandardHelper.Models.Internal;
using System;
using System.Collections.Generic;
using System.Net;

namespace Common.ElettronicPrice
{
    public static class ElectronicPriceManager
    {
        /// <summary>
        /// Returns true when the feature is disabled or the type has no exporter. False comes only
        /// from an exception.
        /// </summary>
        public static bool Send(IEnumerable<ItemForElectronicPriceModel> listToSend, ServerConfigModel serverConfigModel)
        {
            try
            {
                if (serverConfigModel.ElectronicPriceEnabled)
                {
                    switch (serverConfigModel.ElectronicPriceType)
                    {
                        case ElectronicPriceType.Smarti_Kette:
                            return SendSmartiKette(listToSend, serverConfigModel);
                    }
                }

                return true;
            }
            catch (Exception exc)
            {
                Logger.Error(exc);
                return false;
            }
        }

        private static bool SendSmartiKette(IEnumerable<ItemForElectronicPriceModel> listToSend, ServerConfigModel serverConfigModel)
        {
            try
            {
                List<string> rowsToExport = new List<string>();
                foreach (var item in listToSend)
                {
                    // A missing PLU and missing promo dates become empty fields, so every row
                    // keeps the same column count. Dates use day-month-two-digit-year.
                    var Plu = item.Plu.HasValue ? item.Plu.ToString() : string.Empty;
                    var strFromPromoDisc = item.FromPromoDisc.HasValue ? item.FromPromoDisc.Value.ToString("dd-MM-yy") : "";
                    var strToPromoDisc = item.ToPromoDisc.HasValue ? item.ToPromoDisc.Value.ToString("dd-MM-yy") : "";
                    // The description goes through CleanInputPosRev before it is embedded. The
                    // other fields are interpolated with current-culture formatting, so decimal
                    // marks follow that culture. Each row ends with a trailing semicolon.
                    string rowToExport = $"{item.ItemCode};{PosRevHelper.CleanInputPosRev(item.Description)};" +
                                       $"{item.FinalPrice};" +
                                       $"{item.DiscountVal};" +
                                       $"{item.DiscountPerc};" +
                                       $"{item.UnitPrice};" +
                                       $"{item.Stock};" +
                                       $"{item.Ean};" +
                                       $"{item.UM};" +
                                       $"{item.FinalPriceForUM};" +
                                       $"{item.UnitPriceForUM};" +
                                       $"{Plu};" +
                                       $"{item.EanList};" +
                                       $"{strFromPromoDisc};" +
                                       $"{strToPromoDisc};" +
                                       $"{item.PromoType};" +
                                       $"{item.TotalPrice};";

                    rowsToExport.Add(rowToExport);
                }

                // The ElectronicPrice folder under the server base path is created on first use.
                string dirName = System.IO.Path.Combine(global::Common.GlobalProperties.GlobalServerProperty.Instance().ServerBasePath, "ElectronicPrice");
                if (!System.IO.Directory.Exists(dirName))
                    System.IO.Directory.CreateDirectory(dirName);

                // The file name comes from the local time to the second, in yyyyMMdd_HHmmss.csv
                // form. The flag has the same name with .flg, so a second export within the same
                // second reuses both names.
                string singleFileExport = System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".csv";
                string singleFileExportPath = System.IO.Path.Combine(dirName, singleFileExport);
                string singleFileExportFlag = singleFileExportPath.Replace(".csv", ".flg");

                // Leftover files with these names are removed, flag first, before new ones are
                // written.
                if (System.IO.File.Exists(singleFileExportFlag)) System.IO.File.Delete(singleFileExportFlag);
                if (System.IO.File.Exists(singleFileExportPath)) System.IO.File.Delete(singleFileExportPath);

                System.IO.File.WriteAllLines(singleFileExportPath, rowsToExport);
                // The flag holds a single space and is written only after the CSV is complete.
                System.IO.File.WriteAllText(singleFileExportFlag, " ");

                // The enabled check is repeated here. With no address, the files stay local only
                // and the method still returns true.
                if (serverConfigModel.ElectronicPriceEnabled && !serverConfigModel.ElectronicPriceAddress.IsNullOrEmpty())
                {
                    using (WebClient client = new WebClient())
                    {
                        client.Credentials = new NetworkCredential(serverConfigModel.ElectronicPriceUsername, serverConfigModel.ElectronicPricePassword);
                        // Each upload uses its own WebClient with FTP STOR into the root of the
                        // configured address. The CSV is sent before its flag.
                        client.UploadFile($"ftp://{serverConfigModel.ElectronicPriceAddress}/{singleFileExport}", "STOR", singleFileExportPath);
                    }
                    using (WebClient client = new WebClient())
                    {
                        client.Credentials = new NetworkCredential(serverConfigModel.ElectronicPriceUsername, serverConfigModel.ElectronicPricePassword);
                        client.UploadFile($"ftp://{serverConfigModel.ElectronicPriceAddress}/{singleFileExport.Replace(".csv", ".flg")}", "STOR", singleFileExportFlag);
                    }

                    Logger.Info("Send to SmartKetty: " + singleFileExport);
                }

                return true;
            }
            catch (Exception exc)
            {
                // The exception goes up to Send, which logs it a second time. By then the local
                // files may already exist.
                Logger.Error(exc);
                //Se avviene una Exception potrebbe ioon essere riuscito a trasferire il file via FTP
                throw exc;
            }
        }
    }
}
