// Namespaces that files of this part import but take no type from; declared here so that their
// using directives resolve.

namespace De.Lantavo.EngineJobDefinition.Model
{
}
