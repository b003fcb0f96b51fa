using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using De.Lantavo.Common.Model;


namespace De.Lantavo.Common.Components
{
  /// <summary>
  /// The dictionary
  /// </summary>
  [Serializable]
  [CollectionDataContract(Name = "AccountingFieldRestrictionDictionary", ItemName = "Item")]
  public class LantavoAccountingFieldRestrictionDictionary : Dictionary<int, LantavoAccountingFieldRestriction>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LantavoAccountingFieldRestrictionDictionary"/> class.
    /// </summary>
    /// <param name="info">The info.</param>
    /// <param name="context">The context.</param>
    protected LantavoAccountingFieldRestrictionDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LantavoAccountingFieldRestrictionDictionary"/> class.
    /// </summary>
    public LantavoAccountingFieldRestrictionDictionary()
    {
    }
  }
}
