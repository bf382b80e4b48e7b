/*
 * Computes EAN-13 and EAN-8 check digits and returns either the full digit string (EanNum) or a
 * letter-encoded form (Ean). Both methods start the same way: an input of 13 or 8 characters loses
 * its last character, the remainder must be exactly 12 or 7 ASCII digits, and the check digit is
 * recomputed and appended; any other input gives "". Ean then maps each digit to a letter range
 * chosen by its position and, for EAN-13, by the first digit, with '*' marking the group boundary
 * and '+' the end. The LastCall methods build the input from "99" followed by the id with zeros
 * put in front.
 */
using Common.Helper.Extention;
using System.Linq;
using System.Text;

namespace Common.Helper
{
    public static class EanHelper
    {


        /// <summary>
        /// Returns the 13- or 8-digit code with a freshly computed check digit; a null barcode
        /// throws on Length.
        /// </summary>
        public static string EanNum(string barcode)
        {
            var lBarCHeck = 0;

            int salto = 0;
            // Any check digit supplied is dropped and computed again, so a wrong one is silently
            // replaced.
            if (barcode.Length == 13) barcode = barcode.Left(12);
            if (barcode.Length == 8) barcode = barcode.Left(7);
            // ASCII gives one byte per character and turns non-ASCII characters into '?', which
            // the digit test rejects.
            ASCIIEncoding ascii = new ASCIIEncoding();
            byte[] asciiBytes = ascii.GetBytes(barcode);

            if (barcode.Length == 12)
            {
                // salto ends at 11 only if every byte is '0' to '9'; a non-digit resets it to 0
                // and jumps i past the end.
                for (int i = 0; i < 12; i++)
                {
                    salto = i;
                    if (asciiBytes[i] < 48 || asciiBytes[i] > 57) { salto = 0; i = 12; }
                }

                if (salto == 11)
                {

                    // Odd indices weigh 3 and even indices weigh 1.
                    for (int i = 1; i < 12; i += 2)
                    {
                        lBarCHeck = lBarCHeck + (barcode[i].ToString()).ToInt();
                    }

                    lBarCHeck = lBarCHeck * 3;

                    for (int i = 0; i < 12; i += 2)
                    {
                        lBarCHeck = lBarCHeck + (barcode[i].ToString()).ToInt();
                    }
                    // E.g. 400638133393: odd digits 23×3=69, plus even digits 20, gives 89, so the
                    // check digit is (10-9)%10=1 and the result is 4006381333931.
                    barcode = barcode + (((10 - (lBarCHeck % 10)) % 10).ToString());
                    return barcode;
                }

            }
            else if (barcode.Length == 7)
            {
                for (int i = 0; i < 7; i++)
                {
                    salto = i;
                    // Same digit test for seven characters; i=8 also ends the loop.
                    if (asciiBytes[i] < 48 || asciiBytes[i] > 57) { salto = 0; i = 8; }
                }
                if (salto == 6)
                {
                    // For EAN-8 the weighting flips: even indices weigh 3 and odd indices weigh 1.
                    int[] even = { 0, 2, 4, 6 };
                    int[] odd = { 1, 3, 5, 7 };
                    for (int i = 0; i < 7; i++)
                    {
                        if (even.Contains(i))
                        {
                            lBarCHeck += (barcode[i].ToString()).ToInt();
                        }

                    }
                    lBarCHeck *= 3;
                    for (int i = 0; i < 7; i++)
                    {
                        if (odd.Contains(i))
                        {
                            lBarCHeck = lBarCHeck + (barcode[i].ToString()).ToInt();
                        }
                    }
                    // E.g. 9638507: (9+3+5+7)×3=72, plus 6+8+0=14, gives 86, so the check digit is
                    // 4 and the result is 96385074.
                    barcode = barcode + (((10 - (lBarCHeck % 10)) % 10).ToString());
                    return barcode;
                }

            }
            return "";
        }

        /// <summary>
        /// Same validation and check digit as EanNum, but the result is an encoded string instead
        /// of digits, or "".
        /// </summary>
        public static string Ean(string barcode)
        {
            var lBarCHeck = 0;

            int salto = 0;
            if (barcode.Length == 13) barcode = barcode.Left(12);
            if (barcode.Length == 8) barcode = barcode.Left(7);
            ASCIIEncoding ascii = new ASCIIEncoding();
            byte[] asciiBytes = ascii.GetBytes(barcode);
            
            if (barcode.Length == 12)
            {
                for (int i = 0; i < 12; i++)
                {
                    salto = i;
                    if (asciiBytes[i] < 48 || asciiBytes[i] > 57) { salto = 0; i = 12; }
                }

                if (salto == 11)
                {

                    for (int i = 1; i < 12; i += 2)
                    {
                        lBarCHeck = lBarCHeck + (barcode[i].ToString()).ToInt();
                    }

                    lBarCHeck = lBarCHeck * 3;

                    for (int i = 0; i < 12; i += 2)
                    {
                        lBarCHeck = lBarCHeck + (barcode[i].ToString()).ToInt();
                    }
                    barcode = barcode + (((10 - (lBarCHeck % 10)) % 10).ToString());

                    // The first digit stays as is, and the second always maps to 'A' plus its
                    // value.
                    string rBarCode = barcode[0].ToString() + ((char)(65 + (barcode[1].ToString()).ToInt()));

                    // salto is reused to hold the first digit, which selects the pattern for
                    // indices 2 to 6.
                    salto = (barcode[0].ToString()).ToInt();

                    // Each case lists the first digits for which that index uses the 'A' range
                    // instead of the 'K' range; for first digit 0, every index uses 'A', following
                    // the EAN-13 left-half parity pattern.
                    for (int i = 2; i <= 6; i++)
                    {
                        bool imposta = false;

                        switch (i)
                        {
                            case 2:
                                if (new[] { 0, 1, 2, 3 }.Contains(salto)) { imposta = true; }
                                break;
                            case 3:
                                if (new[] { 0, 4, 7, 8 }.Contains(salto)) { imposta = true; }
                                break;
                            case 4:
                                if (new[] { 0, 1, 4, 5, 9 }.Contains(salto)) { imposta = true; }
                                break;
                            case 5:
                                if (new[] { 0, 2, 5, 6, 7 }.Contains(salto)) { imposta = true; }
                                break;
                             case 6:
                                if (new[] { 0, 3, 6, 8, 9 }.Contains(salto)) { imposta = true; }
                                break;
                            default: break;
                        }
                        if (imposta)
                        {
                            rBarCode += ((char)(65 + (barcode[i].ToString()).ToInt())).ToString();
                        }
                        else
                        {
                            rBarCode += ((char)(75 + (barcode[i].ToString()).ToInt())).ToString();
                        }
                    }
                    rBarCode += "*";

                    // The right half, indices 7 to 12 including the check digit, maps to 'a' plus
                    // the digit value.
                    for (int i = 7; i <= 12; i++)
                    {
                        rBarCode += ((char)(97 + (barcode[i].ToString()).ToInt())).ToString();
                    }
                    rBarCode += "+";
                    // E.g. 4006381333931 (first digit 4) encodes to "4AKGDSL*dddjdb+".
                    return rBarCode;
                }

            }
            else if (barcode.Length == 7)
            {
                for (int i = 0; i < 7; i++)
                {
                    salto = i;
                    if (asciiBytes[i] < 48 || asciiBytes[i] > 57) { salto = 0; i = 8; }
                }
                if (salto == 6)
                {
                    int[] even = { 0, 2, 4, 6 };
                    int[] odd = { 1, 3, 5, 7 };
                    for (int i = 0; i < 7; i++)
                    {
                        if (even.Contains(i))
                        {
                            lBarCHeck += (barcode[i].ToString()).ToInt();
                        }

                    }
                    lBarCHeck *= 3;
                    for (int i = 0; i < 7; i++)
                    {
                        if (odd.Contains(i))
                        {
                            lBarCHeck = lBarCHeck + (barcode[i].ToString()).ToInt();
                        }
                    }
                    barcode = barcode + (((10 - (lBarCHeck % 10)) % 10).ToString());

                    // EAN-8 starts with ':', then the first four digits as 'A' plus the value and
                    // the last four as 'a' plus the value; 96385074 gives ":JGDI*fahe+".
                    string rBarCode = ":";


                    for (int i = 0; i <= 3; i++)
                    {
                        rBarCode += ((char)(65 + (barcode[i].ToString()).ToInt())).ToString();
                    }

                    rBarCode += "*";

                    for (int i = 4; i <= 7; i++)
                    {
                        rBarCode += ((char)(97 + (barcode[i].ToString()).ToInt())).ToString();
                    }
                    rBarCode += "+";
                    return rBarCode;
                }

            }
            return "";
        }
        /// <summary>
        /// Encodes an id as "99" followed by Right(10) of the zero-prefixed id; when that yields
        /// ten digits the input is 12 long and takes the EAN-13 path.
        /// </summary>
        public static string EanForLastCall(long id)
        {
            return EanHelper.Ean("99" + ("0000000000" + id.ToString()).Right(10));
        }
        /// <summary>
        /// Same code as EanForLastCall, but returned as plain digits with the check digit.
        /// </summary>
        public static string EanNumForLastCall(long id)
        {
            return EanHelper.EanNum("99" + ("0000000000" + id.ToString()).Right(10));
        }
    }
}
