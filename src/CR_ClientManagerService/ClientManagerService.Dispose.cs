/*
 * Gives the class an explicit IDisposable.Dispose that suppresses finalization and then calls the
 * public virtual Dispose, which is empty here and can be overridden.
 */
using System;
using Common.Enum;
using Common.Service.ServiceModel.Login.Request;
using Common.Service.ServiceModel.Login.Response;
using Common.GlobalProperties;
using Common.Helper;

namespace CR_ClientManagerService
{
    public partial class ClientManagerService : IDisposable
    {
        void IDisposable.Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }
}
