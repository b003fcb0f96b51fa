/*
 * Holds a print job's colour-management settings: input profiles for RGB, grey, CMYK and Lab, each
 * as a numeric id and as a string, plus the rendering intent and flags for embedded profiles,
 * overprint, fast colour, device-CMYK handling and the X3 profile.
 */
namespace DORRELOR.BoundaryContracts.PrintService
{
    using System.Runtime.Serialization;
    using DORRELOR.BoundaryContracts.GraphicEngines;

    /// <summary>
    /// Data contract serialization is opt-in, so a property added here without DataMember is left
    /// out of the serialized data.
    /// </summary>
    [DataContract]
    public class IccSettings
    {
        [DataMember]
        public int RgbInputIccProfileId { get; set; }

        [DataMember]
        public int GreyInputIccProfileId { get; set; }

        [DataMember]
        public int CmykInputIccProfileId { get; set; }

        [DataMember]
        public RenderingIntent RenderingIntent { get; set; }

        [DataMember]
        public bool RgbUseEmbeddedProfile { get; set; }

        [DataMember]
        public bool CmykUseEmbeddedProfile { get; set; }

        [DataMember]
        public int LabIccProfileId { get; set; }

        [DataMember]
        public bool EnableOverprint { get; set; }

        [DataMember]
        public bool UseFastColor { get; set; }

        [DataMember]
        public bool DisableColorManagementForDeviceCmyk { get; set; }

        [DataMember]
        public bool UseX3Profile { get; set; }

        [DataMember]
        public string RgbInputIccProfile { get; set; }

        [DataMember]
        public string GreyInputIccProfile { get; set; }

        [DataMember]
        public string CmykInputIccProfile { get; set; }

        [DataMember]
        public string LabIccProfile { get; set; }
    }
}
