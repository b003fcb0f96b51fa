namespace De.Lantavo.CardReader
{
    /*
    SCARD_LEAVE_CARD 	    Don’t do anything special on close.
    SCARD_RESET_CARD 	    Reset the card on close.
    SCARD_UNPOWER_CARD 	    Power down the card on close.
    SCARD_EJECT_CARD 	    Eject the card on close.*/
    public enum ScardDisconnect : int
    {
        /// <summary>
        /// Values are passed unchanged as dwDisposition to SCardDisconnect.
        /// </summary>
        Leave = 0,
        Reset = 1,
        Unpower = 2,
        Eject = 3

    }
}
