/*
 * Names a template kind: default, working, user or last job; Unknown is zero.
 */
namespace DORRELOR.BoundaryContracts.Templates;

public enum TemplateType
{
    Unknown,
    Default,
    Working,
    User,
    LastJob
}
