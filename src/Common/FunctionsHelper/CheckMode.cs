namespace Common.FunctionsHelper
{
    /// <summary>
    /// How several commands decide whether an update happens.
    /// </summary>
    public enum CheckMode
    {
        //Aggiorna al primo command in base di questi fattori
        OneOfThem = 0,
        //Aggiorna se soddisfatto tutti questi command
        All = 1
    }
}
