/*
 * Wraps the imported-buffer operations: list, count and delete. Each method posts a request and
 * unwraps one field of the response. Failures are logged and mapped to null, 0 or false.
 */
using Common.Helper;
using Common.Model.Filter;
using Common.Model.Imports;
using Common.Service.ServiceModel.Balances;

namespace Client.Services
{
    public partial class Service
    {
        public ImportModel[] GetImportedBuffers(ImportModelFilter filter)
        {
            try
            {
                // The `ImportModels` field is read directly from the `Post` result; a null
                // response throws here and ends in the catch.
                return _service.EncryptedClient.Post(new GetImportedBufferRequest(filter)).ImportModels;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public int GetImportedBuffersCount(ImportModelFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetImportedBufferCountRequest(filter)).Count;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }
        public bool DeleteImportedBuffers(long[] importsBufferToDelete)
        {
            try
            {
                return _service.EncryptedClient.Post(new DeleteImportedBufferRequest(importsBufferToDelete)).Result;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                // False means either that the call threw or that the server reported no success;
                // callers cannot tell which.
                return false;
            }
        }
    }
}
