/*
 * Names fourteen card types, with Unknown as the zero value and HidAuto as 1.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum CardType
{
    Unknown,
    HidAuto,
    Iso14443A1,
    Iso14443A2,
    Iso14443A3,
    PicoPassB,
    FeliCa,
    Mifare,
    HidH10301,
    HidH10302,
    HidH10304,
    HidH10320,
    HidCorp1000,
    MangoTk28Em410x
}
