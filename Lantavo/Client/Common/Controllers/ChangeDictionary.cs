using System.Collections.Generic;
using De.Lantavo.Common;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// For each announced change, the executor that fetches the changed data.
    /// </summary>
    public class ChangeDictionary : Dictionary<LantavoChanges, LantavoTaskExecutionHelper>
    {
    }
}
