using System;

namespace Common.Model.Internal
{
    /// <summary>
    /// A yes/no answer of the server; a failed call gives Result false and the error's message.
    /// </summary>
    [Serializable]
    public class BooleanResponse
    {
        public BooleanResponse(bool result)
        {
            Result = result;
        }

        public BooleanResponse(Exception ex)
        {
            Result = false;
            Message = ex?.Message;
        }

        public bool Result { get; set; }

        public string Message { get; set; }
    }
}
