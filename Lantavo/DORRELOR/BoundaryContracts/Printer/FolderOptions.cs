/*
 * Flags describing folder options; each of the seven options owns one bit.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum FolderOptions
{
    Unknown = 1 << 0,
    CrossFolder = 1 << 1,
    BinFull = 1 << 2,
    Sorter = 1 << 3,
    Stacker = 1 << 4,
    HangingStrip = 1 << 5,
    TurnTable = 1 << 6
}
