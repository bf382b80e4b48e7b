/*
 * Every column is held as a string, so quantities, prices and other numbers arrive as the till's
 * text and must be parsed by whoever reads them; a column the query leaves out stays null. The
 * properties repeat the till's lower-case column names as they stand, each beginning with sp. Its
 * first three names match the first three of PosRevolTransHeader once the two-letter prefix is set
 * aside.
 */
using System;

namespace Common.Model.Internal
{
    /// <summary>
    /// A receipt line row of the till (table sto_prod), as its query returns it.
    /// </summary>
    [Serializable]
    public class PosRevolTransLine
    {
        public string spideatt { get; set; }
        public string spidecom { get; set; }
        public string spindice { get; set; }
        public string spproord { get; set; }
        public string sppropro { get; set; }
        public string spcodice { get; set; }
        public string spdescri { get; set; }
        public string spcodcat { get; set; }
        public string spflgprz { get; set; }
        public string spflgblo { get; set; }
        public string spquanti { get; set; }
        public string sppestot { get; set; }
        public string spprzint { get; set; }
        public string spprzuni { get; set; }
        public string spprztot { get; set; }
        public string spscoriv { get; set; }
        public string spcodoff { get; set; }
        public string spprezzo { get; set; }
        public string spnumpre { get; set; }
        public string spnumpag { get; set; }
        public string spcodiva { get; set; }
        public string spdesiva { get; set; }
        public string spperiva { get; set; }
        public string spcodrep { get; set; }
        public string spcodope { get; set; }
    }
}
