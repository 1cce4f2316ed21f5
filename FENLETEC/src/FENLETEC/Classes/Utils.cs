using System;
using System.Collections.Generic;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Daty, liczby i kwoty slownie (po polsku).
	/// </summary>
	public static class Utils
	{
		internal static readonly string[] jednosci = { "", "jeden", "dwa", "trzy", "cztery", "pięć", "sześć", "siedem", "osiem", "dziewięć" };
		internal static readonly string[] nascie = { "dziesięć", "jedenaście", "dwanaście", "trzynaście", "czternaście", "piętnaście", "szesnaście", "siedemnaście", "osiemnaście", "dziewiętnaście" };
		internal static readonly string[] dziesiatki = { "", "", "dwadzieścia", "trzydzieści", "czterdzieści", "pięćdziesiąt", "sześćdziesiąt", "siedemdziesiąt", "osiemdziesiąt", "dziewięćdziesiąt" };
		internal static readonly string[] setki = { "", "sto", "dwieście", "trzysta", "czterysta", "pięćset", "sześćset", "siedemset", "osiemset", "dziewięćset" };
		/// <summary>Rzedy wielkosci w trzech formach: 1, 2-4 (bez 12-14), pozostale.</summary>
		internal static readonly string[][] rzedy = {
			new string[] { "tysiąc", "tysiące", "tysięcy" },
			new string[] { "milion", "miliony", "milionów" },
			new string[] { "miliard", "miliardy", "miliardów" } };

		// Liczebniki porzadkowe w dopelniaczu (pierwszego stycznia ... roku)
		private static readonly string[] jednosciP = { "", "pierwszego", "drugiego", "trzeciego", "czwartego", "piątego", "szóstego", "siódmego", "ósmego", "dziewiątego" };
		private static readonly string[] nascieP = { "dziesiątego", "jedenastego", "dwunastego", "trzynastego", "czternastego", "piętnastego", "szesnastego", "siedemnastego", "osiemnastego", "dziewiętnastego" };
		private static readonly string[] dziesiatkiP = { "", "", "dwudziestego", "trzydziestego", "czterdziestego", "pięćdziesiątego", "sześćdziesiątego", "siedemdziesiątego", "osiemdziesiątego", "dziewięćdziesiątego" };
		private static readonly string[] setkiP = { "", "setnego", "dwusetnego", "trzechsetnego", "czterechsetnego", "pięćsetnego", "sześćsetnego", "siedemsetnego", "osiemsetnego", "dziewięćsetnego" };
		private static readonly string[] tysiaceP = { "", "", "dwu", "trzy", "cztero", "pięcio", "sześcio", "siedmio", "ośmio", "dziewięcio" };
		internal static readonly string[] miesiace = { "stycznia", "lutego", "marca", "kwietnia", "maja", "czerwca", "lipca", "sierpnia", "września", "października", "listopada", "grudnia" };

		/// <summary>
		/// Data slownie, np. "pierwszego stycznia dwa tysiące dwudziestego czwartego roku".
		/// </summary>
		public static string dateInWords(DateTime data)
		{
			return porzadkowa(data.Day) + " " + miesiace[data.Month - 1] + " " + porzadkowa(data.Year) + " roku";
		}

		/// <summary>
		/// Liczebnik porzadkowy w dopelniaczu dla 1-9999; tysiace i setki zostaja glowne,
		/// chyba ze sa ostatnie (dwutysięcznego, tysiąc dziewięćsetnego).
		/// </summary>
		private static string porzadkowa(int n)
		{
			int t = n / 1000, s = n / 100 % 10, r = n % 100;
			List<string> w = new List<string>();
			if (t > 0)
				w.Add(s == 0 && r == 0 ? tysiaceP[t] + "tysięcznego" : liczbaSlownie(t * 1000));
			if (s > 0)
				w.Add(r == 0 ? setkiP[s] : setki[s]);
			if (r >= 10 && r < 20)
				w.Add(nascieP[r - 10]);
			else
			{
				if (r >= 20) w.Add(dziesiatkiP[r / 10]);
				if (r % 10 > 0) w.Add(jednosciP[r % 10]);
			}
			return string.Join(" ", w.ToArray());
		}

		/// <summary>
		/// Indeks formy rzeczownika po liczbie: 0 dla 1, 1 dla 2-4 (poza 12-14), 2 dla pozostalych.
		/// </summary>
		internal static int forma(long n)
		{
			if (n == 1) return 0;
			long j = n % 10, d = n % 100;
			return (j >= 2 && j <= 4 && (d < 12 || d > 14)) ? 1 : 2;
		}

		private static string doTysiaca(int g)
		{
			List<string> w = new List<string>();
			w.Add(setki[g / 100]);
			int r = g % 100;
			if (r >= 10 && r < 20)
				w.Add(nascie[r - 10]);
			else
			{
				w.Add(dziesiatki[r / 10]);
				w.Add(jednosci[r % 10]);
			}
			w.RemoveAll(delegate(string s) { return s.Length == 0; });
			return string.Join(" ", w.ToArray());
		}

		/// <summary>
		/// Liczba slownie, np. 1234 = "tysiąc dwieście trzydzieści cztery".
		/// </summary>
		public static string liczbaSlownie(long n)
		{
			if (n == 0) return "zero";
			string minus = n < 0 ? "minus " : "";
			n = Math.Abs(n);
			List<string> w = new List<string>();
			long p = 1000000000;
			for (int rz = 3; rz >= 0; rz--, p /= 1000)
			{
				long g = rz == 3 ? n / p : n / p % 1000;
				if (g == 0) continue;
				if (rz == 0 || g != 1) w.Add(rz == 3 ? liczbaSlownie(g) : doTysiaca((int)g));
				if (rz > 0) w.Add(rzedy[rz - 1][forma(g)]);
			}
			return minus + string.Join(" ", w.ToArray());
		}

		/// <summary>
		/// Kwota slownie w zlotych i groszach, np. 21,05 = "dwadzieścia jeden złotych pięć groszy";
		/// bez groszy, gdy ich nie ma.
		/// </summary>
		public static string kwotaSlownie(decimal kwota)
		{
			decimal k = Math.Round(Math.Abs(kwota), 2);
			long zl = (long)Math.Floor(k);
			long gr = (long)((k - zl) * 100);
			string s = (kwota < 0 ? "minus " : "") + liczbaSlownie(zl) + " " + new string[] { "złoty", "złote", "złotych" }[forma(zl)];
			if (gr > 0)
				s += " " + liczbaSlownie(gr) + " " + new string[] { "grosz", "grosze", "groszy" }[forma(gr)];
			return s;
		}

		/// <summary>
		/// Wartosc liczby zapisanej slownie, np. "sto dwadzieścia tysięcy" = 120000; -1, gdy
		/// tekst ma slowo, ktore nie jest liczebnikiem.
		/// </summary>
		public static long liczbaZeSlow(string tekst)
		{
			string[] slowa = tekst.ToLower().Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			if (slowa.Length == 0) return -1;
			long suma = 0, grupa = 0;
			int i;
			foreach (string s in slowa)
			{
				if ((i = Array.IndexOf(jednosci, s)) > 0) grupa += i;
				else if ((i = Array.IndexOf(nascie, s)) >= 0) grupa += 10 + i;
				else if ((i = Array.IndexOf(dziesiatki, s)) > 1) grupa += 10 * i;
				else if ((i = Array.IndexOf(setki, s)) > 0) grupa += 100 * i;
				else if (s != "zero")
				{
					int rz = Array.FindIndex(rzedy, delegate(string[] f) { return Array.IndexOf(f, s) >= 0; });
					if (rz < 0) return -1;
					suma += Math.Max(grupa, 1) * (long)Math.Pow(1000, rz + 1);
					grupa = 0;
				}
			}
			return suma + grupa;
		}
	}
}
