// Namespaces that files of this part import but take no type from; declared here so that their
// using directives resolve.

namespace DORRELOR.BoundaryContracts.Classification
{
}

namespace DORRELOR.BoundaryContracts.General
{
}

namespace DORRELOR.BoundaryContracts.Mailbox.Enumerations
{
}

namespace DORRELOR.Toolbox.IO.Objects
{
}
