/*
 * Pairs a key code with a feature list and a Psn value, each marked as a data member.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Settings;

public class KeyCodeData
{
    [DataMember]
    public int Psn { get; set; }
    /// <summary>
    /// Features has no initializer, so it stays null until it is set.
    /// </summary>
    [DataMember]
    public Collection<string> Features { get; set; }
    [DataMember]
    public string KeyCode { get; set; }
}
