/*
 * Pairs a media id and media version, a colorant type, a media-type string and a print mode id
 * with a full PrintModeVersion object.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class MediaPrintModeVersionPath
{
	[DataMember]
	public long MediaId
	{
		get;
		set;
	}

	[DataMember]
	public int MediaVersionId
	{
		get;
		set;
	}

	/// <summary>
	/// From this namespace, BoundaryContracts.Printer resolves to the sibling
	/// DORRELOR.BoundaryContracts.Printer namespace.
	/// </summary>
	[DataMember]
	public BoundaryContracts.Printer.ColorantType ColorantType
	{
		get;
		set;
	}

	[DataMember]
	public string MediaTypeParameter
	{
		get;
		set;
	}

	[DataMember]
	public int PrintModeId
	{
		get;
		set;
	}

	/// <summary>
	/// The class does not check that this object's Id matches PrintModeId.
	/// </summary>
	[DataMember]
	public PrintModeVersion PrintModeVersion
	{
		get;
		set;
	}
}
