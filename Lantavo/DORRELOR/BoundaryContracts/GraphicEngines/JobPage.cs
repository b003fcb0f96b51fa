/*
 * Names one page of a JobFile by an identifier that starts as an empty string.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class JobPage
{
	[DataMember]
    public string Identifier
	{
		get;
		set;
	} = string.Empty;
}
