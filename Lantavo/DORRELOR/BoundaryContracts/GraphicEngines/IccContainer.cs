/*
 * Carries color-management choices: a color space, input profile file names for RGB, grey, CMYK
 * and Lab, a rendering intent, and flags for embedded profiles, overprint, proofing and black
 * handling. The attribute has no IsReference, so an instance referenced twice in one graph is
 * written twice and comes back as two separate copies. String members start null and stay null
 * after deserialization when the data lacks them.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract]
public class IccContainer
{
    [DataMember]
    public ColorManagementColorSpace ColorSpace
    {
        get;
        set;
    }

    [DataMember]
    public string RgbInputIccProfileFileName
    {
        get;
        set;
    }

    [DataMember]
    public string GreyInputIccProfileFileName
    {
        get;
        set;
    }

    [DataMember]
    public string CmykInputIccProfileFileName
    {
        get;
        set;
    }

    [DataMember]
    public RenderingIntent RenderingIntent
    {
        get;
        set;
    }

    [DataMember]
    public bool RgbUseEmbeddedProfile
    {
        get;
        set;
    }

    [DataMember]
    public bool CmykUseEmbeddedProfile
    {
        get;
        set;
    }

    [DataMember]
    public string CurrentPrinterIcc
    {
        get;
        set;
    }

    [DataMember]
    public string LabIccProfileFileName
    {
        get;
        set;
    }

    [DataMember]
    public bool EnableOverprint
    {
        get;
        set;
    }

    [DataMember]
    public bool UseFastColor
    {
        get;
        set;
    }

    [DataMember]
    public bool DisableColorManagementForDeviceCmyk
    {
        get;
        set;
    }

    [DataMember]
    public bool UseX3Profile
    {
        get;
        set;
    }

    /// <summary>
    /// Stored independently of the profile names; setting a file name does not change this flag.
    /// </summary>
    [DataMember]
    public bool UseIcc
    {
        get;
        set;
    }

    [DataMember]
    public string ScannerIcc
    {
        get;
        set;
    }

    [DataMember]
    public string DisplayProfileName
    {
        get;
        set;
    }

    [DataMember]
    public bool GamutWarning
    {
        get;
        set;
    }

    [DataMember]
    public bool SoftProof
    {
        get;
        set;
    }

    [DataMember]
    public bool KeepBlack
    {
        get;
        set;
    }
}
