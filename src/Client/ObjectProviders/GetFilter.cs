namespace Client.ObjectProviders
{
    /// <summary>
    /// Gives a provider the filter its list is showing now; the provider pages only a filter of its
    /// own type.
    /// </summary>
    public delegate object GetFilter();
}
