/// <summary>
/// The languages of the Translations table; (int)value + 1 is the table's column, so the order
/// follows the columns: key|Eng|Fra|Ita|Ger|Rus|Spa|Chi.
/// </summary>
public enum CurrentLanguage
{
	English,
	French,
	Italian,
	German,
	Russian,
	Spanish,
	Chinese
}
