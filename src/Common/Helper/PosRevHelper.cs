/*
 * Turns product, barcode, PLU, price-promotion, category and VAT data into SQL statement text for
 * a remote point-of-sale database, and runs statements there by POSTing them over HTTP(S) to a URL
 * whose {checksum} token is replaced by a hash of the query. The Build methods emit MySQL-style
 * INSERT ... ON DUPLICATE KEY UPDATE upserts that stamp each row with an update datetime. The
 * matching Delete methods remove rows carrying any other stamp, so a load followed by its sweep
 * with the same stamp leaves only what was just written. Sales are read through
 * GetFirstPosTransHeader, GetPosTransHeaderLines and DeleteTicket, which select a document not yet
 * exported, read its lines and then mark it exported.
 */
using Common.Enum;
using Common.Helper.Extention;
using Common.Model.Internal;
using ServiceStack.Text;
using StandardHelper.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Common.Helper
{
    /// <summary>
    /// Builds the queries for the POS and exchanges them with it.
    /// </summary>
    public static class PosRevHelper
    {
        /// <summary>
        /// Maps a VAT rate, as a fraction rounded to two decimals, to the three-digit code the VAT
        /// rows use; these are the same codes BuildVatTable writes, so 0.10 maps to "004", the code
        /// of its 10 percent row.
        /// </summary>
        private static Dictionary<double, string> _codVatDict = new Dictionary<double, string>()
        {
            { 0d, "001" },
            { 0.04d, "002" },
            { 0.05d, "003" },
            { 0.10d, "004" },
            { 0.22d, "005" },
        };

        /// <summary>
        /// Cleanes the input.
        /// </summary>
        /// <param name="strIn">The string in.</param>
        /// <returns>System.String.</returns>
        public static string CleanInputPosRev(this string strIn)
        {
            // Null input yields an empty string rather than an exception, so callers such as
            // BuildItems can pass a missing description.
            if (strIn == null)
                return "";

            try
            {
                // Character class of single code points and ranges to delete; each match is
                // removed, not replaced, so the remaining characters close up.
                string toReplace = "[\\u0000-\\u001f|\\u0024-\\u0025|\\u003f-\\u0040|\\u007b-\\u00bf|\\u005b-\\u005f|\\u002d|\\ufffd|\\u0027|\\u0022|\\u0026|\\u20AC]";
                // The 1.5 second match timeout bounds the work on long input; when it expires, the
                // catch below turns the whole result into an empty string.
                string res = Regex.Replace(strIn, toReplace, string.Empty, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(1.5));
                // The cut to 40 characters happens after cleaning, so the limit counts only the
                // characters that survived.
                return res.Left(40);
            }
            catch (RegexMatchTimeoutException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Escapes a value for use inside a quoted string literal of a query.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Null passes through as null, which interpolates as an empty string; BuildItems
            // relies on this null to fall back to "000" with ??.
            if (value == null)
                return null;
            // Backslashes are doubled first so the backslashes added before quotes are not doubled
            // again; for example a"b becomes a\"b and it's becomes it\'s.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'");
        }

        /// <summary>
        /// Builds the vat table.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns>System.String.</returns>
        public static string BuildVatTable(string date)
        {
            var query = "";
            var i = 0;

            // The four arrays are parallel: index i gives one VAT row's code, description,
            // percentage and reference id, and the loop runs to this array's length, so all four
            // must keep the same length and order.
            string[] codVatCyneren = { "001", "002", "003", "004", "005" };

            //Vat Code POS Revol
            string[] descrVat = { "ESENTE IVA", "IVA AL  4", "IVA AL  5", "IVA AL  10", "IVA AL  22" };
            // The percentages are whole numbers, so string.Format writes them with no decimal
            // separator, for example 22, whatever the current culture.
            float[] percVat = { 0f, 4f, 5f, 10f, 22f };

            //ID per chiave esterna su pos
            string[] codVat = { "1", "2", "3", "4", "5" };
            // Escaped once here because the date is inserted twice in each of the five statements.
            date = EscapeSqlLiteral(date);
            // Each pass appends one complete statement ending in a semicolon, so the result is
            // five statements in one string.
            for (i = 0; i < codVatCyneren.Length; i++)
            {
                // On a key collision the row is rewritten with the same values, so building the
                // table again refreshes description, percentage, reference id and stamp instead of
                // failing.
                query += "INSERT INTO ali__iva (aicodiva,aidesiva,aiperiva,aicodrep,aiflgsco,aidtmagg) " +
                    $"VALUES(\"{codVatCyneren[i]}\",\"{descrVat[i]}\",{string.Format("{0},", percVat[i])}\"{codVat[i]}\",\"S\",\"{date}\") " +
                    $"ON DUPLICATE KEY UPDATE " +
                    $"aidesiva = \"{descrVat[i]}\"" +
                    $"{string.Format(",aiperiva ={0}", percVat[i])}" +
                    $",aicodrep =\"{codVat[i]}\"" +
                    $",aiflgsco =\"S\"" +
                    $",aidtmagg =\"{date}\";";
            }
            return query;
        }

        /// <summary>
        /// Builds the cash category table.
        /// </summary>
        /// <param name="codCat">The cod cat.</param>
        /// <param name="seq">The seq.</param>
        /// <param name="descr">The descr.</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <param name="color">The color.</param>
        /// <param name="vatId">The vat identifier.</param>
        /// <param name="updateDatetime">The update datetime.</param>
        /// <returns>System.String.</returns>
        public static string BuildCashCategoryTable(string codCat, string seq, string descr, bool enabled, string color, string vatId, string updateDatetime)
        {
            // Codes are reduced by Right(3) and left-padded with zeros to three characters, so a
            // category suffix "7" becomes "007"; sequence and VAT id get the same treatment.
            var resCodCat = EscapeSqlLiteral(codCat.Right(3).PadLeft(3, '0'));
            var resSeq = EscapeSqlLiteral(seq.Right(3).PadLeft(3, '0'));
            var resVatId = EscapeSqlLiteral(vatId.Right(3).PadLeft(3, '0'));
            // The description is escaped but not passed through CleanInputPosRev, unlike item
            // descriptions in BuildItems.
            var resDescr = EscapeSqlLiteral(descr);
            var resUpdateDatetime = EscapeSqlLiteral(updateDatetime);

            // One flag drives both caflgvis and caflgpal: enabled gives "S" to each, disabled
            // gives "N".
            var resStateEnabled = enabled ? "S" : "N";

            // The color is converted by ColorHelper.GetColorPorRev and escaped before quoting; the
            // menu code is fixed at "000", the group is left empty, and the description fills both
            // cadescat and cadescr1.
            var r = $"INSERT INTO cat_egor (cacodcat,cacodseq,cadescat,cacodiva,cacodmen,caflgvis,cacodgru,caflgpal,cacolore,cadescr1,cadtmagg)" +
                    $"VALUES(\"{resCodCat}\",\"{resSeq}\",\"{resDescr}\",\"{resVatId}\",\"000\",\"{resStateEnabled}\",\"\",\"{resStateEnabled}\",\"{EscapeSqlLiteral(ColorHelper.GetColorPorRev(color))}\",\"{resDescr}\",\"{resUpdateDatetime}\") " +
                    $"ON DUPLICATE KEY UPDATE " +
                    $"cadescat = \"{resDescr}\"" +
                    $",cacodseq =\"{resSeq}\"" +
                    $",cacodiva =\"{resVatId}\"" +
                    $",cacodmen =\"000\"" +
                    $",caflgvis =\"{resStateEnabled}\"" +
                    $",cacodgru =\"\"" +
                    $",caflgpal =\"{resStateEnabled}\"" +
                    $",cacolore =\"{EscapeSqlLiteral(ColorHelper.GetColorPorRev(color))}\"" +
                    $",cadescr1 =\"{resDescr}\"" +
                    $",cadtmagg =\"{resUpdateDatetime}\";";
            return r;
        }

        /// <summary>
        /// Gets the cod vat.
        /// </summary>
        /// <param name="aliquotaIva">The aliquota iva.</param>
        /// <returns>System.String.</returns>
        public static string GetCodVat(double aliquotaIva)
        {
            try
            {
                // Rounding lets near values match the keys: 0.2199 rounds to 0.22 and gives "005",
                // while a rate written as a percentage such as 22 matches no key and gives an
                // empty string.
                var aliquotaIvaRound = Math.Round(aliquotaIva, 2);

                if (_codVatDict.ContainsKey(aliquotaIvaRound))
                {
                    return _codVatDict[aliquotaIvaRound];
                }
                return "";
            }
            catch (Exception ex)
            {
                // Any failure is logged and treated like an unknown rate, so the caller still gets
                // a string.
                Logger.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Deletes the barcode.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>System.String.</returns>
        public static string DeleteBarcode(string dateTime)
        {
            // Removes every barcode row whose stamp differs from dateTime; run after the barcode
            // upserts that used the same stamp, it drops only rows that pass did not write.
            var r = "DELETE FROM cod_barr " + $"where cbdtmagg <> \"{EscapeSqlLiteral(dateTime)}\" ;";
            return r;
        }

        /// <summary>
        /// Deletes the price.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>System.String.</returns>
        public static string DeletePrice(string dateTime)
        {
            // Sweeps promotion rows, which BuildSellPromo writes to pre__zzi: any row not stamped
            // with dateTime is deleted.
            var r = "DELETE FROM pre__zzi " + $"where pzdtmagg <> \"{EscapeSqlLiteral(dateTime)}\";";
            return r;
        }

        /// <summary>
        /// Deletes the products.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>System.String.</returns>
        public static string DeleteItems(string dateTime)
        {
            // Same sweep for items: rows BuildItems wrote with this stamp survive, all others in
            // pro_dott are removed.
            var r = "DELETE FROM pro_dott " + $"where prdtmagg <> \"{EscapeSqlLiteral(dateTime)}\";";
            return r;
        }

        /// <summary>
        /// Deletes the promo by item.
        /// </summary>
        /// <param name="CodProdotto">The item code.</param>
        /// <returns>System.String.</returns>
        public static string DeletePromoByItem(string CodProdotto)
        {
            // Deletes all promotion rows of one item regardless of their stamp.
            var r = "DELETE FROM pre__zzi WHERE pzcodpro = \"" + EscapeSqlLiteral(CodProdotto) + "\";";
            return r;
        }

        /// <summary>
        /// Deletes the plu.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>System.String.</returns>
        public static string DeletePlu(string dateTime)
        {
            // PLU rows are swept on cpdtmagg, which BuildInserOrUpdatePlu refreshes even on a
            // duplicate key.
            var r = $"DELETE FROM cod__plu WHERE cpdtmagg <> \"{EscapeSqlLiteral(dateTime)}\";";
            return r;
        }

        /// <summary>
        /// Deletes the cash category table.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>System.String.</returns>
        public static string DeleteCashCategoryTable(string dateTime)
        {
            // Category rows survive only if BuildCashCategoryTable last wrote them with this
            // stamp.
            var r = "DELETE FROM cat_egor " + $"where cadtmagg <> \"{EscapeSqlLiteral(dateTime)}\";";
            return r;
        }

        /// <summary>
        /// Deletes the vat table.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>System.String.</returns>
        public static string DeleteVatTable(string dateTime)
        {
            // VAT rows survive only if BuildVatTable last wrote them with this date.
            var r = "DELETE FROM ali__iva " + $"where aidtmagg <> \"{EscapeSqlLiteral(dateTime)}\";";
            return r;
        }

        /// <summary>
        /// Create SellPromo string
        /// </summary>
        /// <param name="itemId">The item identifier.</param>
        /// <param name="fromDatetime">The start date.</param>
        /// <param name="toDatetime">The end date.</param>
        /// <param name="sellPromoId">The sell promo identifier.</param>
        /// <param name="priceNoPromo">The price without promo.</param>
        /// <param name="promoPerc">The promo percentage.</param>
        /// <param name="take">The quantity taken.</param>
        /// <param name="buy">The quantity paid.</param>
        /// <param name="updateDatetime">The update datetime.</param>
        /// <returns>System.String.</returns>
        public static string BuildSellPromo(string itemId, DateTime fromDatetime, DateTime toDatetime, string sellPromoId, string priceNoPromo, string promoPerc, int take, int buy, string updateDatetime)
        {
            // Only the identifiers and the stamp are escaped; priceNoPromo and promoPerc go in as
            // unquoted numbers with a decimal comma turned into a dot, so "3,50" is written as
            // 3.50.
            itemId = EscapeSqlLiteral(itemId);
            sellPromoId = EscapeSqlLiteral(sellPromoId);
            updateDatetime = EscapeSqlLiteral(updateDatetime);
            // Dates are written month first; in a custom format the '/' is the current culture's
            // date separator. On a duplicate key every column except pzcodpro is rewritten.
            var r = $"INSERT INTO pre__zzi (pzcodpro,pzdatini,pzdatfin,pzcodoff,pzprezzo,pzscont1,pznumpre,pznumpag,pzdtmagg)" +
                    $"VALUES(\"{itemId}\",\"{fromDatetime.ToString("MM/dd/yyyy")}\",\"{toDatetime.ToString("MM/dd/yyyy")}\",\"{sellPromoId}\",{priceNoPromo.Replace(',', '.')},{promoPerc.Replace(',', '.')}" +
                    $"{string.Format(",{0}", take)}{string.Format(",{0}", buy)},\"{updateDatetime}\") " +
                    $"ON DUPLICATE KEY UPDATE " +
                    $"pzdatini=\"{fromDatetime.ToString("MM/dd/yyyy")}\"" +
                    $",pzdatfin=\"{toDatetime.ToString("MM/dd/yyyy")}\"" +
                    $",pzcodoff=\"{sellPromoId}\"" +
                    $",pzprezzo={priceNoPromo.Replace(',', '.')}" +
                    $",pzscont1={promoPerc.Replace(',', '.')}" +
                    $"{string.Format(",pznumpre={0}", take)}{string.Format(",pznumpag={0}", buy)}" +
                    $",pzdtmagg=\"{updateDatetime}\";";
            return r;
        }

        /// <summary>
        /// Create Items string
        /// </summary>
        /// <param name="itemId">The item identifier.</param>
        /// <param name="order">The order.</param>
        /// <param name="descr">The description.</param>
        /// <param name="vatVal">The vat rate.</param>
        /// <param name="cashGroup">The cash group.</param>
        /// <param name="itemState">The item state.</param>
        /// <param name="price">The price.</param>
        /// <param name="sellType">The sell type.</param>
        /// <param name="balanceGroup">The balance group.</param>
        /// <param name="pluCode">The plu code.</param>
        /// <param name="updateDatetime">The update datetime.</param>
        /// <returns>System.String.</returns>
        public static string BuildItems(string itemId, int order, string descr, double vatVal, string cashGroup, ItemsState itemState, double price, SellType sellType, int? balanceGroup, int? pluCode, string updateDatetime)
        {
            // Rounding before ToString keeps the written price to two decimals: 4.999 is written
            // as 5 and 3.14159 as 3.14.
            price = Math.Round(price, 2);
            // Only ItemsState.Disabled maps to "N"; every other state gives "S" in prflgblo.
            var resItemState = itemState == ItemsState.Disabled ? "N" : "S";
            var resPriceMod = "";

            switch (sellType)
            {
                case SellType.Price:
                    resPriceMod = "P";
                    break;
                case SellType.Weight:
                    resPriceMod = "V";
                    break;
                case SellType.Dependent:
                    resPriceMod = "D";
                    break;
                default:
                    resPriceMod = "N";
                    break;
            }
            // The item code keeps what Right(6) returns; BuildInserOrUpdatePlu reduces item codes
            // the same way.
            var resItemId = EscapeSqlLiteral(itemId.Right(6));
            // A null cashGroup stays null through ?. and EscapeSqlLiteral, and the query then
            // writes "000" as the category through ??.
            var resCashGroup = EscapeSqlLiteral(cashGroup?.Right(3).PadLeft(3, '0'));
            var resUpdateDatetime = EscapeSqlLiteral(updateDatetime);
            // The one rounded price fills all eight price columns; ToString follows the current
            // culture, so a decimal comma is replaced by a dot, e.g. 12,5 becomes 12.5. An unknown
            // VAT rate leaves prcodiva empty because GetCodVat returns an empty string.
            var r = $"INSERT INTO pro_dott (prcodpro,prcodseq,prdespro,prcodiva,prcodcat,prcodsmi,prcodmen,prflgvis,prflgesa,prflgsmi,prflgcon,prflgpal,prflgasp,prflgmen,prflgprz,prflgblo,prcolore,prprzin1,prprzin2,prprzin3,prprzin4,prprzme1,prprzme2,prprzme3,prprzme4,prflgmag,prprzacq,prdescr1,pridebil,prcodplu,prdtmagg)" +
                    $"VALUES(\"{resItemId}\",\"{order.ToString().Right(6).PadLeft(6, '0')}\",\"{descr.CleanInputPosRev()}\",\"{GetCodVat(vatVal)}\",\"{resCashGroup ?? "000"}\",\"000\",\"000\",\"S\",\"N\",\"S\",\"S\",\"S\",\"S\",\"S\",\"{resPriceMod}\",\"{resItemState}\",16777215,{price.ToString().Replace(',', '.')},{price.ToString().Replace(',', '.')},{price.ToString().Replace(',', '.')},{price.ToString().Replace(',', '.')},{price.ToString().Replace(',', '.')},{price.ToString().Replace(',', '.')},{price.ToString().Replace(',', '.')},{price.ToString().Replace(',', '.')},\"N\",0,\"\",\"\",\"\",\"{resUpdateDatetime}\") " +
                    $"ON DUPLICATE KEY UPDATE " +
                    $"prcodseq=\"{order.ToString().PadLeft(6, '0')}\"" +
                    $",prdespro=\"{descr.CleanInputPosRev()}\"" +
                    $",prcodiva=\"{GetCodVat(vatVal)}\"" +
                    $",prcodcat=\"{resCashGroup ?? "000"}\"" +
                    $",prcodsmi=\"000\",prcodmen=\"000\",prflgvis=\"S\",prflgesa=\"N\",prflgsmi=\"S\",prflgcon=\"S\",prflgpal=\"S\",prflgasp=\"S\",prflgmen=\"S\",prflgprz=\"{resPriceMod}\",prflgblo=\"{resItemState}\"" +
                    $",prcolore=16777215" +
                    $",prprzin1={price.ToString().Replace(',', '.')}" +
                    $",prprzin2={price.ToString().Replace(',', '.')}" +
                    $",prprzin3={price.ToString().Replace(',', '.')}" +
                    $",prprzin4={price.ToString().Replace(',', '.')}" +
                    $",prprzme1={price.ToString().Replace(',', '.')}" +
                    $",prprzme2={price.ToString().Replace(',', '.')}" +
                    $",prprzme3={price.ToString().Replace(',', '.')}" +
                    $",prprzme4={price.ToString().Replace(',', '.')}" +
                    $",prflgmag=\"N\",prprzacq=0,prdescr1=\"\",pridebil=\"\",prcodplu=\"\",prdtmagg=\"{resUpdateDatetime}\";";
            return r;
        }

        /// <summary>
        /// Build insert or update Barcode query
        /// </summary>
        /// <param name="itemId">The item identifier.</param>
        /// <param name="barcode">The barcode.</param>
        /// <param name="multiplier">The multiplier.</param>
        /// <param name="updateDatetime">The update datetime.</param>
        /// <returns>System.String.</returns>
        public static string BuildInserOrUpdateBarcode(string itemId, string barcode, int multiplier, string updateDatetime)
        {
            // Substring(1) drops the first character of the item code, so "A12345" becomes
            // "12345"; an empty itemId throws ArgumentOutOfRangeException, which is not caught
            // here.
            var resItemId = EscapeSqlLiteral(itemId.Substring(1));
            barcode = EscapeSqlLiteral(barcode);
            updateDatetime = EscapeSqlLiteral(updateDatetime);
            // The multiplier is written as an unquoted integer, and on a duplicate key every
            // column including the item code is rewritten.
            var r = $"INSERT INTO cod_barr (cbcodpro,cbmoltip,cbcodbar,cbdtmagg)" +
                    $"VALUES(\"{resItemId}\"" +
                    $"{string.Format(",{0}", multiplier)}" +
                    $",\"{barcode}\",\"{updateDatetime}\") " +
                    $"ON DUPLICATE KEY UPDATE " +
                    $"{string.Format("cbmoltip={0}", multiplier)}" +
                    $",cbcodpro=\"{resItemId}\"" +
                    $",cbcodbar=\"{barcode}\"" +
                    $",cbdtmagg=\"{updateDatetime}\";";
            return r;
        }

        /// <summary>
        /// Builds the insert or update plu.
        /// </summary>
        /// <param name="itemId">The item identifier.</param>
        /// <param name="balanceId">The balance identifier.</param>
        /// <param name="plu">The plu.</param>
        /// <param name="updateDatetime">The update datetime.</param>
        /// <returns>System.String.</returns>
        public static string BuildInserOrUpdatePlu(string itemId, int balanceId, int plu, string updateDatetime)
        {
            var resItemId = EscapeSqlLiteral(itemId.Right(6));
            updateDatetime = EscapeSqlLiteral(updateDatetime);
            // balanceId is written unquoted after padding to two digits, so 3 becomes 03, while
            // plu is quoted as text; on a duplicate key only the item code and stamp change.
            var r = $"INSERT INTO cod__plu (cpcodpro,cpidebil,cpcodplu,cpdtmagg)" +
                    $"VALUES(\"{resItemId}\"" +
                    $",{balanceId.ToString().PadLeft(2, '0')},\"{plu.ToString()}\",\"{updateDatetime}\") " +
                    $"ON DUPLICATE KEY UPDATE " +
                    $"cpcodpro=\"{resItemId}\"" +
                    $",cpdtmagg=\"{updateDatetime}\";";
            return r;
        }

        /// <summary>
        /// Builds the update string.
        /// </summary>
        /// <param name="sync">if set to <c>true</c> [sync].</param>
        /// <param name="updateDatetime">The update datetime.</param>
        /// <param name="start">if set to <c>true</c> [start].</param>
        /// <returns>System.String.</returns>
        public static string BuildUpdateString(bool sync, string updateDatetime, bool start)
        {
            // The value stored under the SERVER key is three fields joined by '|': OK or GO by
            // start, VAR or TOT by sync, then the stamp, so start and sync both true give
            // GO|TOT|stamp.
            var isStart = "OK";
            var isUpdate = "VAR";
            if (start)
                isStart = "GO";
            if (sync)
                isUpdate = "TOT";
            updateDatetime = EscapeSqlLiteral(updateDatetime);

            // This statement quotes with single quotes, which EscapeSqlLiteral also escapes, and
            // it has no trailing semicolon.
            return $"insert into con_figu(COCHIAVE, COVALORE) " +
                $"values ('SERVER', '{isStart}|{isUpdate}|{updateDatetime}') ON DUPLICATE KEY UPDATE COVALORE= '{isStart}|{isUpdate}|{updateDatetime}'";
        }

        /// <summary>
        /// Gets the first pos transaction header.
        /// </summary>
        /// <returns>PosRevolTransHeader.</returns>
        public static PosRevolTransHeader GetFirstPosTransHeader(string url)
        {
            // Selects one header whose sdflgexp is '0'; since DeleteTicket sets that flag to '1',
            // repeated calls move through the documents not yet marked.
            var query = $"Select sdideatt, sdidecom, sdindice, sdtotord, sdscontp, sdscontv, sdincbuo, sdinccon, sdincpos, sdincass, sdinccar, sdinccre, sdcodfid, sdcodcli, sdcodpag, sdtipdoc, sdflgdoc, sddatdoc, sdalfdoc, sdchidoc, sdprodoc, sdmatdoc, sdlotdoc, sddtmdoc, sddtmagg FROM sto_docu where sdflgexp ='0'LIMIT 1;";
            var result = GetQuery<PosRevolTransHeader>(query, url)?.FirstOrDefault();

            // Null when the request failed, the response was empty or no row matched.
            return result ?? null;
        }

        /// <summary>
        /// Gets the pos transaction header lines.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="header">The header.</param>
        /// <returns>PosRevolTransLine[].</returns>
        public static PosRevolTransLine[] GetPosTransHeaderLines(string url, PosRevolTransHeader header)
        {
            // Lines are matched on the three header fields sdideatt, sdidecom and sdindice, the
            // same key DeleteTicket uses to mark the document.
            var query = $"Select spideatt, spidecom, spindice, spproord, sppropro, spcodice, spdescri, spcodcat, spflgprz, spflgblo, spquanti, sppestot, spprzint, spprzuni, spprztot, spscoriv, spcodoff, spprezzo, spnumpre, spnumpag, spcodiva, spdesiva, spperiva, spcodrep, spcodope FROM sto_prod " +
                $"WHERE spideatt = \"{header.sdideatt}\"" +
                $"and spidecom = \"{header.sdidecom}\"and spindice = \"{header.sdindice}\";";
            return GetQuery<PosRevolTransLine>(query, url);
        }

        /// <summary>
        /// Res the import daily sell.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="date">The date.</param>
        /// <returns>System.Boolean.</returns>
        public static bool ReImportDailySell(string url, DateTime date)
        {
            try
            {
                // Resets the flag to '0' for every document whose sddtmdoc text contains the date
                // as dd/MM/yy, so GetFirstPosTransHeader returns them again; the LIKE match is on
                // text, so the date must appear in exactly that form.
                var query = $"update sto_docu set sdflgexp = \"0\" WHERE sddtmdoc LIKE \"%{date.ToString("dd/MM/yy")}%\";";

                return SendQuery(
                    query,
                    url);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Sends the query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="url">The URL.</param>
        /// <returns>System.Boolean.</returns>
        public static bool SendQuery(string query, string url)
        {
            try
            {
                // sendQuery returns null on a transport failure; the deserialization then fails or
                // yields null, and both paths end in false.
                var res = sendQuery(url, query);
                var msgResult = JsonSerializer.DeserializeFromString<PosRevResultMsg>(res);

                if (msgResult == null)
                {
                    Logger.Error(res);
                    return false;
                }

                // Success requires the Error field to be exactly "None"; any other value,
                // including null, logs the query and the error and returns false.
                if (msgResult.Error != "None")
                {
                    Logger.Error(query);
                    Logger.Error(msgResult.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(query);
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Runs the query and returns its result rows.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="query">The query.</param>
        /// <param name="url">The URL.</param>
        /// <returns>T[].</returns>
        public static T[] GetQuery<T>(string query, string url)
        {
            var res = "";
            try
            {
                res = sendQuery(url, query);

                // An empty response yields null, not an empty array, so callers must test for
                // null.
                if (res.IsNullOrEmpties()) return null;

                var transactionHeaders = JsonSerializer.DeserializeFromString<PosRevResult<T>>(res);
                // Result may be null when the JSON lacks it; a parsing exception logs the raw
                // response and also gives null.
                return transactionHeaders.Result ?? null;
            }
            catch (Exception ex)
            {
                Logger.Error("Result query of Exception: " + res);
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Sends the query.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="query">The query.</param>
        /// <returns>System.String.</returns>
        private static string sendQuery(string url, string query)
        {
            try
            {
                var contentType = "";

                // The checksum is the lowercase hash of the query text followed by a fixed suffix,
                // so it changes with every query; it reaches the server only if the URL holds the
                // {checksum} token replaced below.
                var checksum = Md5Helper.CreateMD5(query + "cyneren").ToLower();
                var auth = "";
                // The timeout is 60000 ms; auth and content type are passed empty.
                var resTimeout = 60000;
                var resMethod = "POST";

                url = url.Replace("{checksum}", checksum);

                var res = "";
                // The query travels as the POST body; whatever HttpsHelper.HttpsRequest puts in
                // res is returned, and any exception becomes null after logging.
                HttpsHelper.HttpsRequest(url, resMethod, resTimeout, auth, contentType, query, out res);
                return res;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Returns the statement that sets sdflgexp to '1' for one header, keyed like
        /// GetPosTransHeaderLines; it must be sent, for example through SendQuery, before
        /// GetFirstPosTransHeader moves on to the next document.
        /// </summary>
        public static string DeleteTicket(PosRevolTransHeader header)
        {
            var r = "";
            r += $"update sto_docu set sdflgexp ='1' " +
                $"WHERE sdideatt = \"{header.sdideatt}\" and sdidecom = \"{header.sdidecom}\" and sdindice = \"{header.sdindice}\";";
            return r;
        }
    }
}
