namespace Common.Helper
{
    /// <summary>
    /// The registry hive that RegistryHelper opens.
    /// </summary>
    public enum Registries
    {
        CurrUser,
        User,
        LocalMachine,
        Root
    }
}
