// Replacement for ServiceStack.Interfaces' IReturn<T> (the ServiceStack client packages are not served here):
// marks a request class with the type of its response.
namespace ServiceStack
{
    public interface IReturn<T>
    {
    }
}
