/*
 * Finds models of type T in an IModel array, matching subclasses too unless isExact is set.
 */
using Common.Interface;
using System.Linq;

namespace Common.Helper.Extention
{
    public static class ModelExtend
    {
        public static bool TryGetModel<T>(this IModel[] models, out T model, bool isExact = false) where T : IModel
        {
            if (isExact)
            {
                // isExact matches the runtime type only, excluding subclasses.
                model = (T)models.FirstOrDefault(m => m.GetType() == typeof(T));
            }
            else
            {
                model = (T)models.FirstOrDefault(m => m is T);
            }

            // When nothing matched, the result is false and model is left at its default.
            return model != null;
        }

        public static bool TryGetModels<T>(this IModel[] models, out T[] model, bool isExact = false) where T : IModel
        {
            if (isExact)
            {
                model = models.Where(m => m.GetType() == typeof(T)).Cast<T>().ToArray();
            }
            else
            {
                model = models.Where(m => m is T).Cast<T>().ToArray();
            }

            // All matches come back in array order; with none, the array is empty and the result
            // is false.
            return model.Length > 0;
        }

    }
}
