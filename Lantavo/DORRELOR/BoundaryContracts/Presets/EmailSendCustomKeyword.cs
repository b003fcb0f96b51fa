/*
 * Names seven custom keywords for sent email, with Unknown as the zero value.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public enum EmailSendCustomKeyword
{
    Unknown,
    File,
    Copy,
    Media,
    Zoom,
    Pin,
    PageNumbers
}
