/*
 * Every column is held as a string, so any number or date in a row arrives as the till's text and
 * must be parsed by whoever reads it; a column the query leaves out stays null. The properties
 * repeat the till's lower-case column names as they stand, each beginning with sd. Its first three
 * names match the first three of PosRevolTransLine once the two-letter prefix is set aside.
 */
using System;

namespace Common.Model.Internal
{
    /// <summary>
    /// A receipt header row of the till (table sto_docu), as its query returns it.
    /// </summary>
    [Serializable]
    public class PosRevolTransHeader
    {
        public string sdideatt { get; set; }
        public string sdidecom { get; set; }
        public string sdindice { get; set; }
        public string sdtotord { get; set; }
        public string sdscontp { get; set; }
        public string sdscontv { get; set; }
        public string sdincbuo { get; set; }
        public string sdinccon { get; set; }
        public string sdincpos { get; set; }
        public string sdincass { get; set; }
        public string sdinccar { get; set; }
        public string sdinccre { get; set; }
        public string sdcodfid { get; set; }
        public string sdcodcli { get; set; }
        public string sdcodpag { get; set; }
        public string sdtipdoc { get; set; }
        public string sdflgdoc { get; set; }
        public string sddatdoc { get; set; }
        public string sdalfdoc { get; set; }
        public string sdchidoc { get; set; }
        public string sdprodoc { get; set; }
        public string sdmatdoc { get; set; }
        public string sdlotdoc { get; set; }
        public string sddtmdoc { get; set; }
        public string sddtmagg { get; set; }
    }
}
