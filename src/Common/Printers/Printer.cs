/*
 * Collects ESC/POS command and text bytes in one buffer and sends them to a receipt printer,
 * either as a network "ip:port" target or as a printer path, depending on which constructor was
 * used. Each formatting method appends to the shared _data list. Print hands the whole buffer to
 * Commands.Print and then empties it, so every call between two Print calls forms one job.
 * PrintTicket and PrintManageDocument compose complete receipts from cash-register settings, rows
 * and payments, end with feed and cut, and print themselves. Both can return a key built from the
 * ticket counter, the day and the fiscal progressive setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESCPOS;
using ESCPOS.Utils;
using Common.Helper;
using Common.Helper.Extention;
using ServiceStack;
using StandardHelper.Models;

namespace Common.Printers
{
    public class Printer
    {
        /// <summary>
        /// Pending bytes for the next job. Every builder method appends here, and only Print and
        /// InitPrinter empty it after construction.
        /// </summary>
        private List<byte> _data;
        /// <summary>
        /// The network target is used only when _printerPath is null or empty; the path constructor
        /// leaves these fields as null and 0.
        /// </summary>
        private string _ip;
        private int _port;

        private string _printerPath;

        public Printer(string ip, int port)
        {
            _ip = ip;
            _port = port;
            _data = new List<byte>();
        }
        public Printer(string printerPath)
        {
            _printerPath = printerPath;
            _data = new List<byte>();
        }

        public void Print()
        {
            // An empty printer path falls back to the network form, so a printer built with an
            // empty path sends to ":0".
            var path = string.IsNullOrEmpty(_printerPath) ? $"{_ip}:{_port}" : _printerPath;
            Commands.Print(_data.ToArray(), path);
            // If Commands.Print throws, this line is not reached and the bytes stay buffered
            // together with anything added later.
            _data.Clear();
        }

        public void InitPrinter()
        {
            // Discards whatever was queued so far, so call this at the start of a job, never in
            // the middle of one.
            _data.Clear();
            _data.AddRange(Commands.InitializePrinter);
            SelectCharacterFont(Font.FontA);
            SelectCharSize(CharSizeWidth.One, CharSizeHeight.One);
            SelectJustification(Justification.Left);
        }

        public void WriteLine(string line)
        {
            // Null or empty text adds nothing, not even the newline, so a blank setting or row
            // leaves no empty line; use LineFeed for a deliberate blank line.
            if (string.IsNullOrEmpty(line))
                return;
            _data.AddRange(Utils.ToBytes(line));
            _data.AddRange(Utils.ToBytes("\n"));
        }

        public void OpenDrawer()
        {
            _data.AddRange(Commands.OpenDrawer);
        }

        public void SelectUnderlineMode(UnderlineMode underlineMode)
        {
            _data.AddRange(Commands.SelectUnderlineMode(underlineMode));
        }

        public void SelectLineSpacing(LineSpacing lineSpacing)
        {
            _data.AddRange(Commands.SelectLineSpacing(lineSpacing));
        }

        public void DoubleStrike(OnOff @switch)
        {
            _data.AddRange(Commands.DoubleStrike(@switch));
        }

        public void SelectCharacterFont(Font font)
        {
            _data.AddRange(Commands.SelectCharacterFont(font));
        }

        public void SelectInternationalCharacterSet(CharSet charSet)
        {
            _data.AddRange(Commands.SelectInternationalCharacterSet(charSet));
        }

        public void SelectPrintDirection(Direction direction)
        {
            _data.AddRange(Commands.SelectPrintDirection(direction));
        }

        public void Turn90Degrees(ClockwiseDirection clockwiseDirection)
        {
            _data.AddRange(Commands.Turn90Degrees(clockwiseDirection));
        }

        public void SelectCharSize(CharSizeWidth charSizeWidth, CharSizeHeight charSizeHeight)
        {
            _data.AddRange(Commands.SelectCharSize(charSizeWidth, charSizeHeight));
        }

        public void SelectHRIPosition(HRIPosition hriPosition)
        {
            _data.AddRange(Commands.SelectHRIPosition(hriPosition));
        }

        public void SelectCharSizeWidth(CharSizeWidth charSize)
        {
            _data.AddRange(Commands.SelectCharSizeWidth(charSize));
        }

        public void UpsideDown(OnOff @switch)
        {
            _data.AddRange(Commands.UpsideDown(@switch));
        }

        public void SelectCodeTable(CodeTable codeTable)
        {
            _data.AddRange(Commands.SelectCodeTable(codeTable));
        }

        public void SelectJustification(Justification justification)
        {
            _data.AddRange(Commands.SelectJustification(justification));
        }

        public void PaperCut()
        {
            _data.AddRange(Commands.PaperCut);
        }

        public void EmphasisOn()
        {
            _data.AddRange(Commands.EmphasisON);
        }

        public void EmphasisOff()
        {
            _data.AddRange(Commands.EmphasisOFF);
        }

        public void FullPaperCut()
        {
            _data.AddRange(Commands.FullPaperCut);
        }

        public void PrintMode(PrintMode printMode)
        {
            _data.AddRange(Commands.SelectPrintMode(printMode));
        }

        /// <summary>
        /// By default the barcode is 162 dots high at normal width; PrintManageDocument relies on
        /// these defaults for EAN-13.
        /// </summary>
        public void PrintBarCode(BarCodeType barCodeType, string barCode, int heightInDots = 162, BarcodeWidth barcodeWidth=BarcodeWidth.Normal)
        {
            _data.AddRange(Commands.PrintBarCode(barCodeType, barCode, heightInDots, barcodeWidth));
        }

        public void PrintQRCode(string content, QRCodeModel qrCodemodel = QRCodeModel.Model1, QRCodeCorrection qrodeCorrection = QRCodeCorrection.LOW, QRCodeSize qrCodeSize=QRCodeSize.Size04)
        {
            _data.AddRange(Commands.PrintQRCode(content, qrCodemodel, qrodeCorrection, qrCodeSize));
        }

        /// <summary>
        /// Five line feeds always come before the cut, and the cut is partial unless fullCut is
        /// true.
        /// </summary>
        public void CloseAndCut(bool fullCut =  false)
        {
            LineFeed();
            LineFeed();
            LineFeed();
            LineFeed();
            LineFeed();
            if (fullCut)
                FullPaperCut();
            else
                PaperCut();
        }

        /// <summary>
        /// Builds and prints a sales receipt with the shop header from settings, a 48-column item
        /// table, the adjustment, the total with included VAT, tenders and change, the document
        /// number, an optional customer block and markers, then the cut. Returns the document key,
        /// or logs and returns null on any exception, for example a null sellRow or payments. Bytes
        /// queued before a failure stay in the buffer. customer may be null.
        /// </summary>
        public string PrintTicket(SellRow[] sellRow, Payments payments, Model.CustomerModel customer,  bool forInvoice, bool internalCopy, string ticketForBarcodes, string header)
        {
            try
            {
                SelectJustification(Justification.Center);
                DoubleStrike(OnOff.On);
                // The shop name is printed in double strike; WriteLine drops it entirely when the
                // setting is empty.
                WriteLine(GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header));
                DoubleStrike(OnOff.Off);
                WriteLine(GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_row1));
                // These joined lines always contain a space or parentheses, so they print even
                // when every setting is empty, as " " and " ()".
                WriteLine(GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_address) + " " +
                    GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_city));
                WriteLine(GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_zipcode) +
                                        " " +
                                        GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_province) + 
                                        "(" +
                                        GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_state) +
                                        ")"
                                    );
                WriteLine(NerpLabels._Labels.Labels.VatNumber +  " " +
                    GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_vat));
                var phone = GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_phone);
                if (!phone.IsNullOrEmpty())
                    WriteLine(NerpLabels._Labels.Labels.Tel + " " +
                        GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_phone));
                LineFeed();
                // The header parameter sits between two feeds; a null header is skipped by
                // WriteLine, but both feeds still print.
                WriteLine(header);
                LineFeed();
                SelectJustification(Justification.Left);

                // Column layout is 30 description + 6 VAT + 12 price = 48 characters per row.
                // totalLengh (36) pads the summary labels so their amounts line up under the price
                // column.
                var descriptionLength = 30;
                var vatLength = 6;
                var priceLength = 12;
                var totalLengh = descriptionLength+vatLength;
                WriteLine("DESCRIZIONE".PadRight(descriptionLength, ' ') + "IVA".PadLeft(vatLength, ' ')+ "PREZZO".PadLeft(priceLength, ' '));
                double vatTot = 0;
                foreach (SellRow sRow in sellRow)
                {
                    // The quantity prefix counts toward the 30 characters, so "2 x Espresso" (12
                    // chars) gets 18 trailing spaces. Anything longer than 30 is cut, not wrapped.
                    string Description = $"{sRow.Quantity} x {sRow.Description}";
                    if (Description.Length > descriptionLength)
                    {
                        Description = Description.Substring(0, descriptionLength);
                    }
                    else
                    {
                        Description = Description.PadRight(descriptionLength, ' ');
                    }
                    string sProce = sRow.Price.ToString("0.00").PadLeft(priceLength, ' ');
                    // Vat is a fraction, and P0 multiplies it by 100 with no decimals, so 0.22
                    // prints as 22 with the culture's percent sign, right-aligned in 6 columns.
                    string sVat = sRow.Vat.ToString("P0").PadLeft(vatLength, ' ');
                    
                    WriteLine(Description +sVat + sProce);
                    //Sconto di riga
                    if (sRow.Discount != null && sRow.Discount>0)
                    {
                        // Only a positive discount gets its own row, which shows the amount
                        // unsigned with an empty VAT column.
                        sProce = ((double)sRow.Discount).ToString("0.00").PadLeft(priceLength, ' ');
                        Description = "SCONTO".PadRight(descriptionLength, ' ');
                        sVat = "".PadLeft(vatLength, ' ');
                        WriteLine(Description + sVat+ sProce);
                    }
                    // Prices include VAT, so the VAT is the included share of the net row amount,
                    // e.g. (13.20 − 1.00) × 0.22 / 1.22 = 2.20; a null discount counts as zero.
                    vatTot += (sRow.Price - (sRow.Discount ?? 0)) * sRow.Vat / (1 + sRow.Vat);
                }

                // Arr adjusts the whole sale. A positive value prints as SCONTO, and the literal
                // minus in "-0.00" turns 1.5 into -1.50 (with the culture's decimal separator). A
                // negative value prints as MAGGIORAZIONE with its sign flipped, and zero prints
                // nothing.
                if (payments.Arr>0)
                    WriteLine("SCONTO".PadRight(totalLengh, ' ') + (payments.Arr).ToString("-0.00").PadLeft(priceLength, ' '));
                else if (payments.Arr < 0)
                    WriteLine("MAGGIORAZIONE".PadRight(totalLengh, ' ') + (-payments.Arr).ToString("0.00").PadLeft(priceLength, ' '));
                // Only the grand total is double height and emphasized; size goes back to 1×1
                // right after so the later rows stay normal.
                SelectCharSize(CharSizeWidth.One, CharSizeHeight.Two);
                EmphasisOn();
                WriteLine("TOTALE COMPLESSIVO".PadRight(totalLengh, ' ') + (payments.Total).ToString("0.00").PadLeft(priceLength, ' '));
                EmphasisOff();
                SelectCharSize(CharSizeWidth.One, CharSizeHeight.One);
                // VAT is summed unrounded across rows and rounded once here, so per-row rounding
                // differences do not pile up.
                WriteLine("DI CUI IVA".PadRight(totalLengh, ' ') + Math.Round(vatTot, 2).ToString("0.00").PadLeft(priceLength, ' '));
                // Change is computed only inside the cash branch, so an overpayment by card or
                // meal tickets alone prints no Resto line.
                if (payments.TotalCash > 0)
                {
                    WriteLine("Pagamento contante".PadRight(totalLengh, ' ') + (payments.TotalCash).ToString("0.00").PadLeft(priceLength, ' '));
                    // The change is what all tenders give beyond the total, rounded to cents so
                    // floating error such as 0.0000001 does not print a spurious "Resto" line.
                    var dif = Math.Round((payments.TotalCash + payments.TotalCard + payments.TotalTicket - payments.Total) , 2);
                    if (dif > 0)
                        WriteLine("Resto".PadRight(totalLengh, ' ') + (dif).ToString("0.00").PadLeft(priceLength, ' '));
                }
                // Each tender line appears only when its amount is positive.
                if (payments.TotalCard > 0)
                {
                    WriteLine("Pagamento elettronico".PadRight(totalLengh, ' ') + (payments.TotalCard).ToString("0.00").PadLeft(priceLength, ' '));
                }
                if (payments.TotalTicket > 0)
                {
                    WriteLine("Pagamento buoni pasto".PadRight(totalLengh, ' ') + (payments.TotalTicket).ToString("0.00").PadLeft(priceLength, ' '));
                }
                SelectJustification(Justification.Center);

                
                LineFeed();
                
                // The timestamp uses the current culture's general date/time pattern "G".
                WriteLine(DateTime.Now.ToString("G"));
                // This setting is read as int and widened to long; it appears only in the returned
                // key, never on paper.
                long fiscalProgresiveSetting = GlobalProperties.GlobalPropertyCash.Instance().GetSetting<int>(StandardHelper.Enum.CashSetting.fiscal_progresive);
                var fiscalCode = GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.fiscal_code);
                
                // The number is the stored counter plus one, and this method never writes it back,
                // so two prints without updating the setting show the same number.
                var newProgTicket = GlobalProperties.GlobalPropertyCash.Instance().GetSetting<int>(StandardHelper.Enum.CashSetting.current_ticket_number) + 1;
                var progTicketDay = GlobalProperties.GlobalPropertyCash.Instance().GetSetting<int>(StandardHelper.Enum.CashSetting.day);
                // Example: a counter of 6 gives ticket 7, and with day 12 and progressive 345 the
                // key is "0007_0012_345" and the printed line "DOCUMENTO N. 0012-0007". The "0000"
                // format only sets a minimum width, so values above 9999 print in full.
                var documentKey = $"{newProgTicket.ToString("0000")}_{progTicketDay.ToString("0000")}_{fiscalProgresiveSetting}";
                WriteLine("DOCUMENTO N. "+ progTicketDay.ToString("0000") + "-" + newProgTicket.ToString("0000"));
                // A null fiscal code becomes empty and is then skipped by WriteLine.
                WriteLine(fiscalCode??"");

                // The customer block needs a customer name. Each other field is cleaned with
                // CleanInputPosRev and printed only when it has content according to
                // IsNullOrEmpties.
                if (customer!=null && !customer.Customer.IsNullOrEmpties())
                {
                    LineFeed();
                    WriteLine("--- Dati Cliente ---");
                    WriteLine(customer.Customer.CleanInputPosRev());
                    if(!customer.Address.IsNullOrEmpties())
                        WriteLine(customer.Address.CleanInputPosRev());
                    // Prints "zip city(province)" when all three are set, "zip city" when only the
                    // province is missing, and nothing when zip or city is missing.
                    if (!customer.PostalCode.IsNullOrEmpties() && !customer.City.IsNullOrEmpties() && !customer.Province.IsNullOrEmpties())
                        WriteLine($"{customer.PostalCode.CleanInputPosRev()} {customer.City.CleanInputPosRev()}({customer.Province.CleanInputPosRev()})");
                    else if (!customer.PostalCode.IsNullOrEmpties() && !customer.City.IsNullOrEmpties())
                        WriteLine($"{customer.PostalCode.CleanInputPosRev()} {customer.City.CleanInputPosRev()}");

                    if (!customer.VatNumber.IsNullOrEmpties())
                        WriteLine("P.IVA: " + customer.VatNumber.CleanInputPosRev());
                }

                if (forInvoice)
                {
                    LineFeed();
                    WriteLine("--- SEGUE FATTURA ---");
                }

                // PosPayment entries are printed one per line as given. An empty collection skips
                // the block, while a null one throws and ends in the catch.
                if (payments.PosPayment.Any())
                {
                    LineFeed();
                    WriteLine("--- Pagamento Elettronico ---");
                    foreach (var payment in payments.PosPayment)
                    {
                        WriteLine(payment);
                    }
                }

                if (internalCopy)
                {
                    LineFeed();
                    WriteLine("--- COPIA CASSIERE ---");
                }

                // Feed and cut are queued before Print sends and clears the buffer. If sending
                // throws, the catch returns null even though the key was already computed.
                CloseAndCut();
                Print();
                return documentKey;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public void LineFeed()
        {
            _data.AddRange(Commands.LF);
        }

        /// <summary>
        /// Prints a free-form document from preformatted rows under the same shop header, without a
        /// try/catch, so failures reach the caller. With internalCopy it first prints an unmarked
        /// copy through a recursive call, then this one marked COPIA CASSIERE. Returns the document
        /// key when isTicket, otherwise an empty string.
        /// </summary>
        public string PrintManageDocument(string[] rows, string barcode, string header, bool internalCopy, bool isTicket)
        {
            var documentKey = "";
            if (internalCopy)
            {
                // The nested call ends with Print, which sends and clears everything buffered,
                // including bytes queued before this method was entered, so the second copy starts
                // from an empty buffer.
                documentKey = PrintManageDocument(rows, barcode, header, false, isTicket);
            }

            SelectJustification(Justification.Center);
            DoubleStrike(OnOff.On);
            WriteLine(GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header));
            DoubleStrike(OnOff.Off);
            WriteLine(GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_row1));
            WriteLine(GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_address) + " " +
                GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_city));
            WriteLine(GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_zipcode) +
                                    " " +
                                    GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_province) +
                                    "(" +
                                    GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_state) +
                                    ")"
                                );
            WriteLine(NerpLabels._Labels.Labels.VatNumber + " " +
                GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_vat));
            var phone = GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_phone);
            if (!phone.IsNullOrEmpty())
                WriteLine(NerpLabels._Labels.Labels.Tel + " " +
                    GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.header_phone));
            LineFeed();

            // Unlike PrintTicket, both the header and its trailing feed are skipped when header is
            // null or empty.
            if (!string.IsNullOrEmpty(header))
            {
                WriteLine(header);
                LineFeed();
            }
            SelectJustification(Justification.Left);
            foreach (var row in rows)
            {
                // Alignment markers: "@text@" centers, "text@" right-aligns and anything else is
                // left-aligned. The alignment command is sent again for every row.
                if (row.StartsWith("@") && row.EndsWith("@"))
                {
                    SelectJustification(Justification.Center);
                }else if (row.EndsWith("@"))
                {
                    SelectJustification(Justification.Right);
                }
                else
                {
                    SelectJustification(Justification.Left);
                }
                // Every @ is removed, including any inside the text, so a row of only "@" or "@@"
                // becomes empty and WriteLine prints nothing for it.
                var actRow = row.Replace("@", "");
                WriteLine(actRow??"");

            }
            LineFeed();
            WriteLine(DateTime.Now.ToString("G"));
            long fiscalProgresiveSetting = GlobalProperties.GlobalPropertyCash.Instance().GetSetting<int>(StandardHelper.Enum.CashSetting.fiscal_progresive);
            var fiscalCode = GlobalProperties.GlobalPropertyCash.Instance().GetSetting<string>(StandardHelper.Enum.CashSetting.fiscal_code);
            // Only tickets get a document number and key; other documents return the initial empty
            // string, or the empty string from the nested call.
            if (isTicket)
            {
                var newProgTicket = GlobalProperties.GlobalPropertyCash.Instance().GetSetting<int>(StandardHelper.Enum.CashSetting.current_ticket_number) + 1;
                var progTicketDay = GlobalProperties.GlobalPropertyCash.Instance().GetSetting<int>(StandardHelper.Enum.CashSetting.day);
                documentKey = $"{newProgTicket.ToString("0000")}_{progTicketDay.ToString("0000")}_{fiscalProgresiveSetting}";
                WriteLine("DOCUMENTO N. " + progTicketDay.ToString("0000") + "-" + newProgTicket.ToString("0000"));
            }
            
            WriteLine(fiscalCode??"");
            // A barcode is printed as EAN-13 with the default height only when barcode has content
            // according to IsNullOrEmpties.
            if(!barcode.IsNullOrEmpties())
                PrintBarCode(BarCodeType.EAN13, barcode);

            // Only the outer call of a copied pair reaches this with internalCopy true. Alignment
            // is centered again because the last row may have left it at left or right.
            if (internalCopy)
            {
                LineFeed();
                SelectJustification(Justification.Center);
                WriteLine("--- COPIA CASSIERE ---");
            }

            CloseAndCut();
            Print();
            return documentKey;
        }
    }


}
