/*
 * Builds count copies of c by concatenation, so (3, "ab") gives "ababab"; a count of zero or less
 * gives "".
 */
namespace Common.Helper
{
    public static class StringHelper
    {
        public static string RepeaterString(int count, string c)
        {
            var s = "";

            var tmp = 0;

            while (tmp < count)
            {
                s += c;
                tmp++;
            }

            return s;
        }
    }


}
