/*
 * Finds every class in the assembly that declares GetFilter that implements IItemsProvider<T>, and
 * builds each one over the shared logged-in Service. It then pages records of that provider's
 * model type through a NewVirtualCollection. Page<T> is reached by reflection, using the model
 * type read off the provider. Page<T> stores records straight on the server fixture before reading
 * them back, so rows left by earlier providers of the same model are counted too.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Client.ObjectProviders;
using Common.Model;
using Common.Model.View;
using VisualApplicationFramework.Controls.Virtualization;
using Xunit;

namespace Tests
{
    public class ProviderTests : IClassFixture<ServiceFixture>
    {
        readonly ServiceFixture _fixture;

        public ProviderTests(ServiceFixture fixture) => _fixture = fixture;

        /// <summary>
        /// Three stored records paged two a row through the provider: all three arrive, the row past the end is empty.
        /// </summary>
        void Page<T>(IItemsProvider<T> provider) where T : Models, new()
        {
            // An item view is that of a stored item (of a supplier, for the supplier views).
            var view = typeof(T) == typeof(ViewItemModel) || typeof(T) == typeof(ViewItemReferenceModel);
            for (int i = 0; i < 3; i++) _fixture.Server.Save(view ? new ItemModel { SupplierID = 1 } : (Models)new T());
            // The expected IDs are everything stored of that kind, not just the three saved here,
            // because the fixture is shared by the class. Item views read stored ItemModel rows,
            // and the reference view reads only those with a supplier.
            var ids = (view ? _fixture.Server.Records<ItemModel>().Where(i => typeof(T) == typeof(ViewItemModel) || i.SupplierID != null).Cast<Models>() : _fixture.Server.Records<T>()).Select(r => r.ID).ToList();
            // ServerConfigModel is expected as a single row however many were saved, so only the
            // first stored ID is compared.
            var stored = typeof(T) == typeof(ServerConfigModel) ? 1 : ids.Count;
            var list = new NewVirtualCollection<T>(provider, 2);
            list.RefreshAll();
            Assert.Equal(stored, list.Count);
            // With exactly three records and pages of two, index 2 lies on the second page, and
            // the index one past the count must come back null.
            Assert.Equal(ids[stored - 1], list[stored - 1].ID);
            Assert.Null(list[stored]);
        }

        [Fact]
        public void EveryProviderPagesItsRecordsThroughTheService()
        {
            var providers = typeof(GetFilter).Assembly.GetTypes().Where(t => t.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IItemsProvider<>))).ToList();
            Assert.Equal(34, providers.Count);
            foreach (var type in providers)
            {
                // Every provider needs a non-public instance field named _filter, or GetField
                // returns null and FieldType throws. Its type is created without running a
                // constructor, so every field stays at its default.
                var filter = FormatterServices.GetUninitializedObject(type.GetField("_filter", BindingFlags.NonPublic | BindingFlags.Instance).FieldType);
                var provider = Activator.CreateInstance(type, _fixture.Service, (GetFilter)(() => filter));
                // Single requires each provider to implement exactly one interface.
                var model = type.GetInterfaces().Single().GetGenericArguments()[0];
                try
                {
                    GetType().GetMethod(nameof(Page), BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(model).Invoke(this, new[] { provider });
                }
                catch (TargetInvocationException ex)
                {
                    // The inner exception is rethrown under the provider's name, so a failure
                    // points at the provider that caused it.
                    throw new Exception(type.Name + ": " + ex.InnerException.Message, ex.InnerException);
                }
            }
        }
    }
}
