/*
 * Six device import kinds, numbered from zero; Carlo is the default.
 */
namespace Common.Enum
{
    public enum DeviceImportType
    {
        Carlo,
        Datalogic_Italy,
        Datalogic_Spain,
        Metal_PDT,
        Metal_PPT,
        VC
    }
}
