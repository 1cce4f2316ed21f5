using System;
using System.Text;

namespace FENLETEC.Classes.TextTools
{
	/// <summary>
	/// Narzedzia do napisow.
	/// </summary>
	public static class StringUtils
	{
		/// <summary>
		/// Zastepuje kazdy ciag co najmniej n znakow c jednym znakiem c ("a----b" przy n=2 daje "a-b").
		/// </summary>
		public static string RemDoubled(string s, char c, int n)
		{
			return RemDoubled(s, new char[] { c }, n);
		}

		/// <summary>
		/// Jak wyzej, dla kazdego ze znakow cs.
		/// </summary>
		public static string RemDoubled(string s, char[] cs, int n)
		{
			StringBuilder sb = new StringBuilder();
			int i = 0;
			while (i < s.Length)
			{
				int j = i;
				while (j < s.Length && s[j] == s[i]) j++;
				sb.Append(s[i], Array.IndexOf(cs, s[i]) >= 0 && j - i >= n ? 1 : j - i);
				i = j;
			}
			return sb.ToString();
		}
	}
}
