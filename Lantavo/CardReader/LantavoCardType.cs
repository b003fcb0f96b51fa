namespace De.Lantavo.CardReader
{
	/// <summary>
	/// How the card id is formed from the card: from its ATR (CardAutoDetect by ATR byte 2, the Dekra bit
	/// fields, VwCard nibbles) or from its UID (Efkh as hex, EmrpDirect as the decimal of its low 16 bits).
	/// </summary>
	public enum LantavoCardType
	{
		CardAutoDetect,
		Dekra2,
		Dekra3,
		Dekra4,
		Dekra5,
		Efkh,
		EmrpDirect,
		VwCard,
	}
}
