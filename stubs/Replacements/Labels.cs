// Replacement for the labels class that the printing code imports (the application's localized
// labels are not part of the code): the labels the printers print or report, in Italian, the
// language of the receipts.
namespace NerpLabels._Labels
{
    public static class Labels
    {
        public static string PrinterAddressNotValid => "Indirizzo stampante non valido";

        public static string PrinterPathNotValid => "Percorso stampante non valido";

        public static string PrinterShareNotReachable => "Condivisione stampante {0} non raggiungibile";

        public static string PrinterNotReachable => "Stampante {0}:{1} non raggiungibile";

        public static string Covers => "Coperti";

        public static string CourseNumberHeader => "Portata {0}";

        public static string KitchenNote => "Nota";

        public static string VatNumber => "P.IVA";

        public static string Tel => "Tel.";
    }
}
