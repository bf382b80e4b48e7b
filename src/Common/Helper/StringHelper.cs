namespace Common.Helper
{
    public static class StringHelper
    {
        public static string RepeaterString(int count, string c)
        {
            var s = "";

            var tmp = 0;

            // Because of do-while, a count of 0 or less still gives one copy. (3, "-") gives
            // "---".
            do
            {
                s += c;
                tmp++;
            } while (tmp < count);

            return s;
        }
    }


}
