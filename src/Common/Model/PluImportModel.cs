/*
 * Serializable pair of an item code and an integer PLU number.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class PluImportModel : Models
    {
        public string Code { get; set; }

        public int Plu { get; set; }
    }
}
