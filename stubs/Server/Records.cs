// Records of the server stand-in: one in-memory list per model type, answered through one generic path
// that reads the shape of each request class and its response class:
//   AddOrUpdate...  the request's model is stored: a new one (ID 0) gets the next ID, a known one is replaced;
//   Update...       the request's models are stored as AddOrUpdate stores one;
//   Delete...       the records named by the request's models or IDs are removed (Result: something was);
//   Get...Count     the records of the filter's model type are counted;
//   Get... + filter a page of them: page CurrentPage (from 0) of ItemsPerPage rows, all rows when it is 0;
//   Get... + ID     the record with that ID, or none (Result false);
//   Get...          with neither, the first record (a single configuration record).
// Operations of another shape are answered by their own handlers (On<T>).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Server
{
    public partial class StandInServer
    {
        private readonly Dictionary<Type, List<Models>> _records = new Dictionary<Type, List<Models>>();
        private readonly Dictionary<Type, long> _lastIds = new Dictionary<Type, long>();
        private static readonly Type[] _requestTypes = loadableTypes().Where(t => responseOf(t) != null).ToArray();
        private static readonly Dictionary<Type, Type> _modelOfFilter = _requestTypes
            .Select(t => new { Filter = t.GetProperties().FirstOrDefault(p => typeof(PagedFilter).IsAssignableFrom(p.PropertyType))?.PropertyType, Model = payloadOf(responseOf(t))?.PropertyType })
            .Where(x => x.Filter != null && x.Model != null && x.Model.IsArray && typeof(Models).IsAssignableFrom(x.Model.GetElementType()))
            .GroupBy(x => x.Filter).ToDictionary(g => g.Key, g => g.First().Model.GetElementType());

        /// <summary>
        /// Stores a record as AddOrUpdate does and gives it back.
        /// </summary>
        public T Save<T>(T model) where T : Models
        {
            lock (_records)
            {
                var list = records(model.GetType());
                _lastIds.TryGetValue(model.GetType(), out long last);
                if (model.ID == 0)
                    model.ID = last + 1;
                _lastIds[model.GetType()] = Math.Max(last, model.ID);
                var index = list.FindIndex(r => r.ID == model.ID);
                if (index >= 0)
                    list[index] = model;
                else
                    list.Add(model);
                return model;
            }
        }

        /// <summary>
        /// The stored records of a model type, in the order they were added.
        /// </summary>
        public List<T> Records<T>() where T : Models
        {
            lock (_records)
                return records(typeof(T)).Cast<T>().ToList();
        }

        private List<Models> records(Type model)
        {
            if (!_records.TryGetValue(model, out var list))
                _records[model] = list = new List<Models>();
            return list;
        }

        /// <summary>
        /// The types of Common that load here: those with WPF members do not under Mono.
        /// </summary>
        private static IEnumerable<Type> loadableTypes()
        {
            try
            {
                return typeof(ResponseModel).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        private static Type responseOf(Type request)
        {
            return request.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IReturn<>))?.GetGenericArguments()[0];
        }

        private static PropertyInfo payloadOf(Type response)
        {
            return response?.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault();
        }

        private static PropertyInfo property(object request, Func<Type, bool> match)
        {
            return request.GetType().GetProperties().FirstOrDefault(p => match(p.PropertyType));
        }

        private static bool isModel(Type type) => typeof(Models).IsAssignableFrom(type);

        private object answerRecords(object request)
        {
            var name = request.GetType().Name;
            var responseType = responseOf(request.GetType());
            var payload = payloadOf(responseType);
            var filter = property(request, t => typeof(PagedFilter).IsAssignableFrom(t))?.GetValue(request) as PagedFilter;
            var id = request.GetType().GetProperty("ID")?.GetValue(request) as long?;
            lock (_records)
            {
                if (name.StartsWith("AddOrUpdate"))
                    return respond(responseType, Save((Models)property(request, isModel).GetValue(request)));
                if (name.StartsWith("Update") && property(request, t => t.IsArray && isModel(t.GetElementType()))?.GetValue(request) is Models[] models)
                    return respond(responseType, models.Select(Save).Count() > 0);
                if (name.StartsWith("Delete"))
                    return respond(responseType, delete(request) > 0);
                if (name.EndsWith("CountRequest") && filter != null)
                    return respond(responseType, records(_modelOfFilter[filter.GetType()]).Count);
                if (payload != null && payload.PropertyType.IsArray && isModel(payload.PropertyType.GetElementType()) && filter != null)
                    return respond(responseType, page(records(payload.PropertyType.GetElementType()), filter, payload.PropertyType.GetElementType()));
                if (payload != null && isModel(payload.PropertyType) && id.HasValue)
                    return respond(responseType, records(payload.PropertyType).FirstOrDefault(r => r.ID == id));
                if (payload != null && isModel(payload.PropertyType) && request.GetType().GetProperties().Length == 0)
                    return respond(responseType, records(payload.PropertyType).FirstOrDefault());
            }
            throw new NotSupportedException($"The server stand-in does not answer {name}");
        }

        private int delete(object request)
        {
            var models = property(request, t => t.IsArray && isModel(t.GetElementType()))?.GetValue(request) as Models[]
                ?? (property(request, isModel)?.GetValue(request) is Models one ? new[] { one } : null);
            var type = models?.GetType().GetElementType() ?? modelOfDelete(request.GetType());
            if (models?.Length > 0) type = models[0].GetType();
            var ids = models?.Select(m => m.ID) ?? (long[])property(request, t => t == typeof(long[])).GetValue(request) ?? new long[0];
            return records(type).RemoveAll(r => ids.Contains(r.ID));
        }

        /// <summary>
        /// The model of a delete that carries only IDs: that of the AddOrUpdate request of the same
        /// namespace whose name it shares (DeleteItems and AddOrUpdateItem).
        /// </summary>
        private static Type modelOfDelete(Type request)
        {
            var stem = request.Name.Substring("Delete".Length).Replace("Request", "");
            return _requestTypes.Where(t => t.Namespace == request.Namespace && t.Name.StartsWith("AddOrUpdate"))
                .Select(t => new { Stem = t.Name.Substring("AddOrUpdate".Length).Replace("Request", ""), Model = property(FormatterServices.GetUninitializedObject(t), isModel)?.PropertyType })
                .Where(x => x.Model != null && (stem.StartsWith(x.Stem) || x.Stem.StartsWith(stem)))
                .OrderByDescending(x => x.Stem.Length).Select(x => x.Model).FirstOrDefault()
                ?? throw new NotSupportedException($"The server stand-in does not know the records of {request.Name}");
        }

        /// <summary>
        /// Page CurrentPage (from 0) of ItemsPerPage rows, all rows when it is 0.
        /// </summary>
        private static IEnumerable<T> paged<T>(IEnumerable<T> rows, PagedFilter filter)
        {
            return filter?.ItemsPerPage > 0 ? rows.Skip(filter.CurrentPage * filter.ItemsPerPage).Take(filter.ItemsPerPage) : rows;
        }

        private static Array page(List<Models> list, PagedFilter filter, Type model)
        {
            var rows = paged(list, filter).ToList();
            var array = Array.CreateInstance(model, rows.Count);
            for (int i = 0; i < rows.Count; i++)
                array.SetValue(rows[i], i);
            return array;
        }

        /// <summary>
        /// Builds the response through its constructor from the payload, as the server would.
        /// </summary>
        private static object respond(Type responseType, object payload)
        {
            Func<Type, bool> accepts = t => payload == null
                ? t != typeof(Exception) && (!t.IsValueType || Nullable.GetUnderlyingType(t) != null)
                : (Nullable.GetUnderlyingType(t) ?? t).IsInstanceOfType(payload);
            var ctor = responseType.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1 && accepts(c.GetParameters()[0].ParameterType));
            if (ctor != null)
                return ctor.Invoke(new[] { payload });
            var response = (ResponseModel)FormatterServices.GetUninitializedObject(responseType);
            response.Result = payload != null && !false.Equals(payload);
            var property = payloadOf(responseType);
            if (property != null && payload != null && property.PropertyType.IsInstanceOfType(payload))
                property.SetValue(response, payload);
            return response;
        }
    }
}
