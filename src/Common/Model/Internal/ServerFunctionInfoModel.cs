using System;

namespace Common.Model.Internal
{
    /// <summary>
    /// Announces a server function on the bus by the name of its type.
    /// </summary>
    [Serializable]
    public class ServerFunctionInfoModel : Models
    {
        public ServerFunctionInfoModel(string typeName)
        {
            TypeName = typeName;
        }

        public string TypeName { get; set; }
    }
}
