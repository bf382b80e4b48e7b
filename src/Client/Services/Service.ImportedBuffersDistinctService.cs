/*
 * Sends import-buffer requests to the server through the shared encrypted client held in _service
 * and unwraps each typed response into a plain value. Every method has the same shape: it builds
 * one request from the caller's arguments, posts it and reads one field of the reply. On any
 * exception it logs the error and returns a fallback of false, null or 0. Because each fallback is
 * also a valid answer, callers cannot tell a failed call from a server reply of false or zero.
 */
using Common.Model.Filter;
using Common.Model.Imports;
using Common.Service.ServiceModel.Balances;
using System;

namespace Client.Services
{
    public partial class Service
    {

        public bool DeleteImportedBuffersFromFilter(ImportModelFilter importModelFilter)
        {
            try
            {
                // The filter is passed through unchanged, and the boolean the server places in
                // Result is returned as is.
                var result = _service.EncryptedClient.Post<DeleteImportedBufferFromFilterResponse>(new DeleteImportedBufferFromFilterRequest(importModelFilter));
                return result.Result;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return false;
            }
        }

        public bool UpdateImportedBuffers(ImportModel[] importModels)
        {
            try
            {
                var result = _service.EncryptedClient.Post<UpdateImportedBufferResponse>(new UpdateImportedBufferRequest(importModels));
                return result.Result;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return false;
            }
        }
        public ImportDocumentModel[] GetImportedBuffersDistinct(ImportModelFilter filter)
        {
            try
            {
                var result = _service.EncryptedClient.Post<GetImportedBufferDistinctResponse>(new GetImportedBufferDistinctRequest(filter));
                // Null here means either that the reply carried no array or that the post threw.
                return result.ImportModels;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }

        public int GetImportedBuffersDistinctCount(ImportModelFilter filter)
        {
            try
            {
                var result = _service.EncryptedClient.Post<GetImportedBufferDistinctCountResponse>(new GetImportedBufferDistinctCountRequest(filter));
                return result.Count;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return 0;
            }
        }
    }
}
