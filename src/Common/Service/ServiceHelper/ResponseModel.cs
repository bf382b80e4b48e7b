using System;

namespace Common.Service.ServiceHelper
{
    /// <summary>
    /// Base of every server response: Result tells whether the operation succeeded; a failed one
    /// carries the error's message and code.
    /// </summary>
    [Serializable]
    public class ResponseModel
    {
        public ResponseModel(bool result)
        {
            Result = result;
        }

        public ResponseModel(Exception ex, int code = 0)
        {
            Result = false;
            ErrorMessage = ex?.Message;
            ErrorCode = code;
        }

        public bool Result { get; set; }

        public string ErrorMessage { get; set; }

        public int ErrorCode { get; set; }
    }
}
