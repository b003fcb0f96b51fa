/*
 * Names how a print cancel is carried out: none, hard, soft, or interrupt.
 */
namespace DORRELOR.BoundaryContracts.PrintService;

public enum CancelType
{
    None,
    Hard,
    Soft,
    Interrupt
}
