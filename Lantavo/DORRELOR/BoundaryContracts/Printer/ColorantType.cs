/*
 * Gives each colorant type its own bit from 1 << 0 to 1 << 12, covering toner, pigment, dye and
 * solvent inks, gel and wax.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum ColorantType
{
    Unknown = 1 << 0,

    Toner = 1 << 1,

    InkPigment = 1 << 2,
    InkDye = 1 << 3,
    InkDyePhotoBlack = 1 << 4,
    InkDyeMatteBlack = 1 << 5,
    InkPigmentPhotoBlack = 1 << 6,
    InkPigmentMatteBlack = 1 << 7,

    InkVivera = 1 << 8,

    Gel = 1 << 9,
    Wax = 1 << 10,

    InkSolvent = 1 << 11,
    InkEcoSolvent = 1 << 12
}
