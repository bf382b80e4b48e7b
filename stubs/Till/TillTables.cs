// Stand-in for the till's database schema: the tables that PosRevHelper's statements name, with the
// keys its "ON DUPLICATE KEY UPDATE" statements rely on. Columns marked ":n" hold numbers, the rest text.
using System.Linq;
using MySqlConnector;

namespace Till
{
    public static class TillTables
    {
        private static readonly string[][] _tables =
        {
            new[] { "ali__iva", "aicodiva", "aicodiva aidesiva aiperiva:n aicodrep aiflgsco aidtmagg" },
            new[] { "cat_egor", "cacodcat", "cacodcat cacodseq cadescat cacodiva cacodmen caflgvis cacodgru caflgpal cacolore cadescr1 cadtmagg" },
            new[] { "pro_dott", "prcodpro", "prcodpro prcodseq prdespro prcodiva prcodcat prcodsmi prcodmen prflgvis prflgesa prflgsmi prflgcon prflgpal prflgasp prflgmen prflgprz prflgblo prcolore:n " +
                "prprzin1:n prprzin2:n prprzin3:n prprzin4:n prprzme1:n prprzme2:n prprzme3:n prprzme4:n prflgmag prprzacq:n prdescr1 pridebil prcodplu prdtmagg" },
            new[] { "cod_barr", "cbcodbar", "cbcodpro cbmoltip:n cbcodbar cbdtmagg" },
            new[] { "cod__plu", "cpidebil,cpcodplu", "cpcodpro cpidebil:n cpcodplu cpdtmagg" },
            new[] { "pre__zzi", "pzcodpro", "pzcodpro pzdatini pzdatfin pzcodoff pzprezzo:n pzscont1:n pznumpre:n pznumpag:n pzdtmagg" },
            new[] { "con_figu", "COCHIAVE", "COCHIAVE COVALORE" },
            new[] { "sto_docu", "sdideatt,sdidecom,sdindice", "sdideatt sdidecom sdindice sdtotord:n sdscontp:n sdscontv:n sdincbuo:n sdinccon:n sdincpos:n sdincass:n sdinccar:n sdinccre:n " +
                "sdcodfid sdcodcli sdcodpag sdtipdoc sdflgdoc sddatdoc sdalfdoc sdchidoc sdprodoc sdmatdoc sdlotdoc sddtmdoc sddtmagg sdflgexp" },
            new[] { "sto_prod", "spideatt,spidecom,spindice,spproord", "spideatt spidecom spindice spproord sppropro spcodice spdescri spcodcat spflgprz spflgblo spquanti:n sppestot:n " +
                "spprzint:n spprzuni:n spprztot:n spscoriv:n spcodoff spprezzo:n spnumpre:n spnumpag:n spcodiva spdesiva spperiva:n spcodrep spcodope" },
        };

        /// <summary>
        /// Creates the connection string's database and the tables that are missing.
        /// </summary>
        public static void Create(string connectionString)
        {
            var builder = new MySqlConnectionStringBuilder(connectionString);
            var database = builder.Database;
            builder.Database = "";
            using (var connection = new MySqlConnection(builder.ConnectionString))
            {
                connection.Open();
                var ddl = $"CREATE DATABASE IF NOT EXISTS `{database}`; USE `{database}`;" + string.Concat(_tables.Select(t =>
                    $"CREATE TABLE IF NOT EXISTS {t[0]} (" +
                    string.Concat(t[2].Split(' ').Select(c => c.EndsWith(":n") ? $"{c.Substring(0, c.Length - 2)} DECIMAL(12,3), " : $"{c} VARCHAR(60), ")) +
                    $"PRIMARY KEY ({t[1]}));"));
                using (var command = new MySqlCommand(ddl, connection))
                    command.ExecuteNonQuery();
            }
        }
    }
}
