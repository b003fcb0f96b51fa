/*
 * Names three standard preview sizes; Small is value 0 and so the default.
 */
namespace DORRELOR.BoundaryContracts.Job;

public enum StandardPreviewSize
{
    Small,
    Middle,
    Large
}
