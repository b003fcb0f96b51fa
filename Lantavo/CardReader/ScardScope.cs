using System.Linq;

namespace De.Lantavo.CardReader
{
    /// <summary>
    /// The scope of the resource manager context (scard) from which the card is accessed.
    /// </summary>
    /// <remarks>
    /// SCARD_SCOPE_USER        0x0000  /* Scope in user space */
    /// SCARD_SCOPE_TERMINAL    0x0001  /* Scope in terminal */
    /// SCARD_SCOPE_SYSTEM      0x0002  /* Scope in system */
    /// </remarks>
    public enum ScardScope : int
    {

        User = 0x0000,

        Terminal = 0x0001,

        System = 0x0002

    }
}
