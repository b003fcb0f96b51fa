/*
 * Selects a card reader by name and the card type it uses.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public class CardReaderSetting
{
    public string? CardReaderName { get; set; }
    public CardType CardType { get; set; }
}
