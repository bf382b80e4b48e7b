// Replacement for the labels class that the printing code imports (the application's localized
// labels are not part of the code): the labels the printers print or report, in plain English.
namespace NerpLabels._Labels
{
    public static class Labels
    {
        public static string PrinterAddressNotValid => "Printer address not valid";

        public static string PrinterPathNotValid => "Printer path not valid";

        public static string PrinterShareNotReachable => "Printer share {0} not reachable";

        public static string PrinterNotReachable => "Printer {0}:{1} not reachable";

        public static string Covers => "Covers";

        public static string CourseNumberHeader => "Course {0}";

        public static string KitchenNote => "Note";

        public static string VatNumber => "VAT no.";

        public static string Tel => "Tel.";
    }
}
