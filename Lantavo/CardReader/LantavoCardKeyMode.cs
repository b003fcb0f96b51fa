namespace De.Lantavo.CardReader
{
	/// <summary>
	/// Which MIFARE keys ReadData loads into the reader (key A into slot 0, key B into slot 1) and
	/// authenticates the sector with.
	/// </summary>
	public enum LantavoCardKeyMode
	{
		NoAuthenticationDefinedInScript,
		LoadKeyThenAuthenticateWithKeyA,
		LoadKeyThenAuthenticationWithKeyB,
		LoadKeysThenAuthenticateWithKeyA_B,
	}
}
