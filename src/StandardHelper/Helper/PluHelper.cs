/*
 * Parses scale barcodes by matching them against per-balance masks, in which the letters B, G, U,
 * P, K and C mark digit fields and other characters stay in the pattern as they stand.
 * ParseBarcode tries each BalanceModel in order, first its Mask and then, for BagAndNom balances,
 * its MaskOnBag, and stops at the first one that yields a plu or bag number. ParseBarcodeOnBag
 * checks one balance's MaskOnBag only. Both read fields with tryGetSubCode and return a
 * ParseCodePluModel.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Common.Model;
using Common.Model.Filter;

namespace StandardHelper.Helper
{
    public static class PluHelper
    {
        /// <summary>
        /// Neither code nor balances may be null; mask letters may be in either case, since masks
        /// are uppercased before use.
        /// </summary>
        public static ParseCodePluModel ParseBarcode(string code, BalanceModel[] balances)
        {
            bool isPlu = false;
            bool isBag = false;
            int? balanceGroup = null;
            int? plu = null;
            int? price = null;
            int? bag = null;
            int? weight = null;
            BalanceModel currBalance = null;

            // currBalance keeps the last balance tried, so after a full loop with no match it
            // holds the final element.
            foreach (var balance in balances)
            {
                currBalance = balance;
                #region barcode
                if (balance.Mask != null && balance.Mask.Length == code.Length)
                {
                    // Each field letter becomes [0-9] and the pattern is anchored at both ends, so
                    // the code must have digits at every field position and match every other mask
                    // character. C positions are only checked as digits, never parsed.
                    var pattern = $"^{balance.Mask.ToUpper().Replace("B", "[0-9]").Replace("G", "[0-9]").Replace("U", "[0-9]").Replace("P", "[0-9]").Replace("K", "[0-9]").Replace("C", "[0-9]")}$";
                    var regGs191 = new Regex(pattern) ; //7	2670001 123451	0123	1987	00005 

                    // A mask without a G field is skipped here, because the group read from the
                    // code must equal the balance's BalanceGroup.
                    if (regGs191.Match(code).Success && balance.Mask.ToUpper().Contains("G"))
                    {
                        if (balance.TypeOperation == Common.Enum.TypeOperation.Plu || balance.TypeOperation == Common.Enum.TypeOperation.PluAndWeight)
                        {
                            // For plu balances the group must match, then the U field gives the
                            // plu. P is tried first; K is read only when P is absent from the mask
                            // or does not parse.
                            if (tryGetSubCode(code, balance.Mask, 'G', out balanceGroup) && balance.BalanceGroup == balanceGroup.Value)
                            {
                                if (tryGetSubCode(code, balance.Mask, 'U', out plu))
                                {
                                    if (tryGetSubCode(code, balance.Mask, 'P', out price))
                                    {
                                        isPlu = true;
                                        break;
                                    }
                                    if (tryGetSubCode(code, balance.Mask, 'K', out weight))
                                    {
                                        isPlu = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (balance.TypeOperation == Common.Enum.TypeOperation.BagAndNom)
                        {
                            // BagAndNom balances instead read the bag number from the B field once
                            // the group matches.
                            if (tryGetSubCode(code, balance.Mask, 'G', out balanceGroup) &&
                                balance.BalanceGroup == balanceGroup.Value)
                            {
                                if (tryGetSubCode(code, balance.Mask, 'B', out bag))
                                {
                                    isBag = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion
                #region bag+plu
                // Runs whenever the Mask part did not break, so a BagAndNom balance whose Mask
                // fails or differs in length can still match through MaskOnBag.
                if (balance.TypeOperation == Common.Enum.TypeOperation.BagAndNom && balance.MaskOnBag != null && balance.MaskOnBag.Length == code.Length)
                {
                    var pattern = $"^{balance.MaskOnBag.ToUpper().Replace("B", "[0-9]").Replace("G", "[0-9]").Replace("U", "[0-9]").Replace("P", "[0-9]").Replace("K", "[0-9]").Replace("C", "[0-9]")}$";
                    var regGs191 = new Regex(pattern); //20133100098512345800030015310987	

                    // Here a missing G is caught by tryGetSubCode returning false rather than by a
                    // Contains check.
                    if (regGs191.Match(code).Success && tryGetSubCode(code, balance.MaskOnBag, 'G', out balanceGroup) && balance.BalanceGroup == balanceGroup.Value)
                    {
                        if (tryGetSubCode(code, balance.MaskOnBag, 'U', out plu))
                        {
                            if (tryGetSubCode(code, balance.MaskOnBag, 'P', out price))
                            {
                                isPlu = true;
                                break;
                            }
                            if (tryGetSubCode(code, balance.MaskOnBag, 'K', out weight))
                            {
                                isPlu = true;
                                break;
                            }
                        }
                    }
                }
                #endregion

            }

            // Result is true whenever balances was non-empty, matched or not. IsPlu and IsBag tell
            // whether a balance actually matched, and Balance is then that balance.
            var result = new ParseCodePluModel
            {
                Result = currBalance != null,
                Balance = currBalance,
                Bag = bag,
                BalanceGroup = balanceGroup,
                IsBag = isBag,
                IsPlu = isPlu,
                Plu = plu,
                Price = price,
                Weight = weight
            };

            return result;
        }

        /// <summary>
        /// Only the given balance's MaskOnBag is tried, and its group is not compared with
        /// BalanceGroup; MaskOnBag must be non-null. A length mismatch returns an empty model with
        /// Result false, while equal lengths give Result true even if nothing parsed.
        /// </summary>
        public static ParseCodePluModel ParseBarcodeOnBag(string code, BalanceModel balance)
        {
            var isPlu = false;

            int? balanceGroup = null;
            int? plu = null;
            int? price = null;
            int? weight = null;

            #region bag+plu
            if (balance.MaskOnBag.Length == code.Length)
            {
                var pattern = $"^{balance.MaskOnBag.ToUpper().Replace("B", "[0-9]").Replace("G", "[0-9]").Replace("U", "[0-9]").Replace("P", "[0-9]").Replace("K", "[0-9]").Replace("C", "[0-9]")}$";
                var regGs191 = new Regex(pattern); //20133100098512345800030015310987

                if (regGs191.Match(code).Success && balance.MaskOnBag.ToUpper().Contains("G"))
                {
                    if (tryGetSubCode(code, balance.MaskOnBag, 'G', out balanceGroup))
                    {
                        if (tryGetSubCode(code, balance.MaskOnBag, 'U', out plu))
                        {
                            if (tryGetSubCode(code, balance.MaskOnBag, 'P', out price))
                            {
                                isPlu = true;
                            }
                            else if (tryGetSubCode(code, balance.MaskOnBag, 'K', out weight))
                            {
                                isPlu = true;
                            }
                        }
                    }
                }
            }
            #endregion
            #region barcode
            else
            {
                return new ParseCodePluModel();
            }
            #endregion

            var result = new ParseCodePluModel
            {
                Result = true,
                Balance = balance,
                Bag = null,
                BalanceGroup = balanceGroup,
                IsBag = false,
                IsPlu = isPlu,
                Plu = plu,
                Price = price,
                Weight = weight
            };

            return result;
        }
        /// <summary>
        /// Reads the digits between the first and last position of c in the mask. With mask
        /// 2GGUUUUPPPPPC and code 2051234001995, G gives 5, U gives 1234 and P gives 199. If the
        /// letter is missing from the mask, Substring throws on index -1; if the span is too long
        /// for an int, TryParse fails. Both cases return false with code null.
        /// </summary>
        private static bool tryGetSubCode(string s, string mask, char c, out int? code)
        {
            code = null;
            try
            {
                var startIndex = mask.ToUpper().IndexOf(c);
                var lastIndex = mask.ToUpper().LastIndexOf(c);
                if (int.TryParse(s.Substring(startIndex, lastIndex - startIndex + 1), out var value))
                {
                    code = value;
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
    /// <summary>
    /// What Result means depends on the method that filled it; the nullable fields stay null where
    /// no field was read.
    /// </summary>
    public class ParseCodePluModel
    {
        public bool Result { get; set; }
        public bool IsPlu { get; set; }
        public bool IsBag { get; set; }
        public int? BalanceGroup { get; set; }
        public int? Plu { get; set; }
        public int? Price { get; set; }
        public int? Bag { get; set; }
        public int? Weight { get; set; }
        public BalanceModel Balance { get; set; }

    }
}
