namespace Common.Enum
{
    /// <summary>
    /// Three operations; Plu is zero, so BalanceModel.TypeOperation defaults to it.
    /// </summary>
    public enum TypeOperation
    {
        Plu,
        PluAndWeight,
        BagAndNom
    }
}
