/*
 * Extension helpers for byte arrays: a null-or-empty test, UTF-8 decoding to text, and conversion
 * to a Bitmap through ImageHelper.
 */
using Common.Helper;
using System;
using System.Drawing;
using System.Text;

namespace Common.Helper.Extention
{
    public static class ByteArrayExtender
    {
        public static bool IsNullOrEmpty(this byte[] me)
        {
            return me == null || me.Length == 0;
        }


        public static String BinaryToString(this byte[] bytes)
        {
            // Throws on a null array, unlike IsNullOrEmpty, which accepts null.
            return Encoding.UTF8.GetString(bytes);
        }

        public static Bitmap ToBitmap(this byte[] bytes)
        {
            return ImageHelper.ToBitmap(bytes);
        }
    }
}
