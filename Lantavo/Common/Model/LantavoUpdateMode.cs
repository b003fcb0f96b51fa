namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Who may change a member: the printer's poll and events, or a value set from outside (which a poll then keeps).
    /// </summary>
    public enum LantavoUpdateMode
    {
        ForPollAndEvent,
        ExternalSetMemberWins,
    }
}
