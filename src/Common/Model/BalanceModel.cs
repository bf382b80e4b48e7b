/*
 * Two mask texts, an operation type and a group number; TypeOperation defaults to Plu.
 */
using System;
using Common.Enum;

namespace Common.Model
{
    [Serializable]
    public class BalanceModel : Models
    {
        public string Mask { get; set; }

        public string MaskOnBag { get; set; }

        public TypeOperation TypeOperation { get; set; }

        public int BalanceGroup { get; set; }
    }
}
