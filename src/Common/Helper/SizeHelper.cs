/*
 * Estimates how many bytes a value occupies, with one rule per case: the marshaled size for value
 * types, the encoded byte count for strings, element count times element size for arrays of value
 * types, and the length for seekable streams. Serializable types are measured by their
 * binary-serialized length, and other objects by a walk over their non-public instance fields.
 * SizeOf starts from the static type T rather than the runtime type, and each recursive call uses
 * a field's declared type. The result is an estimate built from these rules.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;

namespace Common.Helper
{
    public static class SizeHelper<T>
    {
        /// <summary>
        /// seen holds the objects already measured on this walk, so a reference back to one of
        /// them, such as a child's to its parent, is not followed again.
        /// </summary>
        private static int SizeOfObj(Type t, object thevalue, ObjectIDGenerator seen = null)
        {
            Type type = t;
            int result = 0;
            if (type.IsValueType)
            {
                Type underlyingType = Nullable.GetUnderlyingType(type);
                try
                {
                    // A Nullable<int> is sized as int, giving 4 bytes, because the underlying type
                    // is the one measured.
                    result = Marshal.SizeOf(underlyingType ?? type);
                }
                catch (ArgumentException)
                {
                    // Structs Marshal cannot size, such as DateTime or generic ones, add up their
                    // fields.
                    foreach (FieldInfo field in (underlyingType ?? type).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        result += SizeOfObj(field.FieldType, thevalue == null ? null : field.GetValue(thevalue), seen);
                }
            }
            else if (thevalue == null)
            {
                return 0;
            }
            else if (thevalue is string)
            {
                result = Encoding.Default.GetByteCount(thevalue as string);
            }
            else if (type.IsArray && type.GetElementType().IsValueType)
            {
                // Only the first dimension is counted, so an int[10] gives 10 × 4 = 40 bytes.
                result = (thevalue as Array).GetLength(0) * Marshal.SizeOf(type.GetElementType());
            }
            else if (thevalue is System.IO.Stream)
            {
                System.IO.Stream stream = thevalue as System.IO.Stream;
                // A stream that cannot seek, such as a network stream, has no length to give.
                result = stream.CanSeek ? (int)stream.Length : 0;
            }
            else if (type.IsSerializable)
            {
                try
                {
                    using (System.IO.Stream memoryStream = new System.IO.MemoryStream())
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        binaryFormatter.Serialize(memoryStream, thevalue);
                        result = (int)memoryStream.Length;
                    }
                }
                catch
                {
                }
            }
            else
            {
                // The tracker is created at the first object that reaches this branch and is
                // passed down to every nested call.
                seen = seen ?? new ObjectIDGenerator();
                seen.GetId(thevalue, out bool firstTime);
                if (!firstTime) return 0;
                // Only non-public instance fields are read, which includes the backing fields of
                // auto-properties, and each field adds 4 bytes on top of its own size. For
                // example, a non-serializable class with two private int fields gives (4 + 4) + (4
                // + 4) = 16.
                FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
                for (int i = 0; i < fields.Length; i++)
                {
                    Type fieldType = fields[i].FieldType;
                    object fieldValue = fields[i].GetValue(thevalue);
                    result += 4 + SizeOfObj(fieldType, fieldValue, seen);
                }
            }
            // A zero from any branch, such as an empty string, a failed serialization or a type
            // without fields, falls back to Marshal.SizeOf on the instance; if that throws, 0 is
            // returned.
            if (result == 0)
            {
                try
                {
                    result = Marshal.SizeOf(thevalue);
                }
                catch
                {
                }
            }
            return result;
        }

        public static int SizeOf(T value)
        {
            return SizeOfObj(typeof(T), value);
        }
    }
}
