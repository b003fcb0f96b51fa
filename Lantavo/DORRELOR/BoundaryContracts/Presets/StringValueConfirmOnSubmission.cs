/*
 * Pairs a string value with a flag for confirming that value on submission.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public class StringValueConfirmOnSubmission
{
    public string Value { get; set; }

    public bool ConfirmOnSubmission { get; set; }
}
