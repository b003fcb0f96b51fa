/*
 * Media kinds for billing; UsedMedia starts at Unknown, value zero.
 */
namespace DORRELOR.BoundaryContracts.Billing
{
    public enum MediaType
    {
        Unknown = 0,
        Bond = 1,
        Vellum = 2,
        Film = 3,
        Glossy = 4
    }
}
