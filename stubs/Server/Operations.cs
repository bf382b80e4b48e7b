// Operations of the server stand-in whose request does not have the shape of the generic record path
// (Records.cs); each computes its answer from the request and the stored records.
using System.Collections.Generic;
using Common.Model;
using Common.Model.Inventory;
using Common.Service.ServiceModel.Balances;
using Common.Service.ServiceModel.Balances.Response;
using Common.Service.ServiceModel.Items.Request;
using Common.Service.ServiceModel.Items.Response;

namespace Server
{
    public partial class StandInServer
    {
        private readonly Dictionary<(long, long), PluModel[]> _pluLists = new Dictionary<(long, long), PluModel[]>();

        private void registerOperations()
        {
            // A supplier reference is stored as an item reference, which the reference queries list.
            On<AddItemReferenceRequest>(r =>
            {
                r.SupplierReferenceModel.ID = Save(new ItemReferenceModel { ID = r.SupplierReferenceModel.ID }).ID;
                return new AddItemReferenceResponse(r.SupplierReferenceModel);
            });
            // A scale keeps one PLU list for each price group.
            On<AddOrUpdatePluListRequest>(r =>
            {
                lock (_pluLists)
                    _pluLists[(r.BalanceID, r.PriceGroupID)] = r.PluModels;
                return new AddOrUpdatePluListResponse(r.PluModels != null);
            });
            On<GetPluListRequest>(r =>
            {
                lock (_pluLists)
                    return new GetPluListResponse(_pluLists.TryGetValue((r.BalanceID, r.PriceGroupID), out var list) ? list : new PluModel[0]);
            });
        }
    }
}
