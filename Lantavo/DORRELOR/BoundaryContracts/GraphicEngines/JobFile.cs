/*
 * Describes one submitted file: an identifier, a list of JobPage entries, a FileDetail and scan
 * settings. With new, Identifier is empty and JobPages is an empty list, while FileDetail and
 * ScanSetting start null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class JobFile
{
    [DataMember]
    public string Identifier
    {
        get;
        set;
    } = string.Empty;

    [DataMember]
    public List<JobPage> JobPages
    {
        get;
        set;
    } = [];

    [DataMember]
    public FileDetail FileDetail
    {
        get;
        set;
    }

    [DataMember]
    public ScanSettings ScanSetting
    {
        get;
        set;
    }
}
