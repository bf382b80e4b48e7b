// Replacement for ServiceStack.Interfaces' RuntimeSerializableAttribute (the package is not served here):
// ServiceStack.Text creates a type named in a message's "__type" only when the type carries it.
using System;

namespace ServiceStack.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RuntimeSerializableAttribute : Attribute
    {
    }
}
