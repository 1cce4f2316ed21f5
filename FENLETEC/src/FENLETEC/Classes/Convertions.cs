using System;
using System.Globalization;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Konwersje wartosci miedzy postacia .NET (R) a tekstem MySQL (M), niezalezne od ustawien
	/// regionalnych.
	/// </summary>
	public static class Convertions
	{
		/// <summary>
		/// Zabezpiecza tekst do wstawienia miedzy apostrofy w zapytaniu.
		/// </summary>
		public static string StringToMysqlString(string s)
		{
			return s.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Data jako tekst MySQL 'yyyy-MM-dd'.
		/// </summary>
		public static string DateRToM(DateTime data)
		{
			return data.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Data z tekstu MySQL albo z DateTime.ToString() wyniku zapytania; pusty tekst (NULL)
		/// daje DateTime.MinValue.
		/// </summary>
		public static DateTime DateMToR(string s)
		{
			DateTime data;
			if (s.Length == 0 || s.StartsWith("0000-00-00"))
				return DateTime.MinValue;
			if (DateTime.TryParseExact(s, new string[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
				return data;
			return DateTime.Parse(s, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Liczba z tekstu MySQL ("4.25") albo z ToString() wartosci w biezacej kulturze ("4,25");
		/// pusty tekst (pusty wynik) daje 0.
		/// </summary>
		public static double DoubleMToR(string s)
		{
			if (s.Length == 0)
				return 0;
			return Double.Parse(ToStringMySql(s), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Liczba jako tekst MySQL z kropka dziesietna.
		/// </summary>
		public static string ToStringMySql(double d)
		{
			return d.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Zamienia przecinek dziesietny tekstu liczby na kropke.
		/// </summary>
		public static string ToStringMySql(string s)
		{
			return s.Replace(',', '.');
		}
	}
}
