namespace Common.Interface
{
    /// <summary>
    /// Marks the models that ModelExtend looks up by type.
    /// </summary>
    public interface IModel
    {
    }
}
