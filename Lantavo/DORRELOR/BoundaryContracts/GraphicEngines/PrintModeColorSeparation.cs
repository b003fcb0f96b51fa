/*
 * Groups separation parameters: a gray-limit tuple, tertiary settings, an enlarge tuple and a
 * separation-mode flag. The three objects are created by new, but DataContractSerializer skips
 * initializers, so any of them missing from the data stays null.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class PrintModeColorSeparation
{
    [DataMember]
    public CmykFloatTuple CmykGrayLimit
    {
        get;
        set;
    } = new CmykFloatTuple();

    [DataMember]
    public TertiarySeparationSettings Tertiary
    {
        get;
        set;
    } = new TertiarySeparationSettings();

    [DataMember]
    public CmyFloatTuple CmykColorEnlarge
    {
        get;
        set;
    } = new CmyFloatTuple();

    [DataMember]
    public bool UseNewSeparationMode
    {
        get;
        set;
    }
}
