namespace FENLETEC.Classes.Configuration.Repertorium
{
	/// <summary>
	/// Numeracja stron wydruku Repertorium A: karty ze stronami A i B (1A, 1B, 2A...) albo
	/// kolejne numery stron (1, 2, 3...).
	/// </summary>
	public enum NumeracjaStronType
	{
		Str1A1B,
		Str12
	}
}
