/*
 * Splits Text into tokens in two passes. The first pass cuts digit runs, letter runs and single
 * non-space characters, and joins consecutive number words into one spelled-number token. The
 * second pass reclassifies each plain number by the token after it or by its digit count. Tokenize
 * clears the list first, so it can be called again after Text changes.
 */
using System;
using System.Collections.Generic;

namespace FENLETEC.Classes.TextTools
{
	/// <summary>
	/// Rodzaje tokenow tekstu: liczba_slownaMa/Wz to liczba slownie od malej/wielkiej litery,
	/// liczbaMiano liczba z jednostka (100 zł), liczbaRok liczba przed "r."/"roku", liczbaMiesiac
	/// liczba przed nazwa miesiaca (5 maja), liczbaPeselNip liczba z 10 lub 11 cyfr.
	/// </summary>
	public enum TERodzajEnum { slowo, znak, liczba, liczbaMiano, liczbaRok, liczbaMiesiac, liczbaPeselNip, liczba_slownaMa, liczba_slownaWz }

	public class TAToken
	{
		public TERodzajEnum Rodzaj;
		public string Text;

		public TAToken(TERodzajEnum rodzaj, string text)
		{
			Rodzaj = rodzaj;
			Text = text;
		}
	}

	/// <summary>
	/// Dzieli tekst na tokeny (slowa, znaki, liczby) i rozpoznaje rodzaje liczb.
	/// </summary>
	public class TATokens : List<TAToken>
	{
		private static readonly string[] miana = { "zł", "złotych", "złote", "złoty", "gr", "groszy", "grosze", "m", "m2", "m²", "m3", "ha", "ar", "arów", "km", "cm", "mm", "%", "euro", "eur", "usd", "szt" };
		private static readonly string[] lata = { "r", "rok", "roku" };

		public string Text = "";

		public void Tokenize()
		{
			Clear();
			int i = 0, j;
			while (i < Text.Length)
			{
				char c = Text[i];
				j = i + 1;
				if (char.IsDigit(c))
				{
					// Separatory (1.234,56; 123-456-32-18) naleza do liczby, gdy za nimi jest cyfra.
					while (j < Text.Length && (char.IsDigit(Text[j]) || ".,-".IndexOf(Text[j]) >= 0 && j + 1 < Text.Length && char.IsDigit(Text[j + 1])))
						j++;
					// A trailing separator, as in "5.", is not followed by a digit, so it becomes
					// its own znak token.
					Add(new TAToken(TERodzajEnum.liczba, Text.Substring(i, j - i)));
				}
				else if (char.IsLetter(c))
				{
					// Digits continue a word, so "m2" stays one token.
					while (j < Text.Length && char.IsLetterOrDigit(Text[j]))
						j++;
					string s = Text.Substring(i, j - i);
					TAToken ost = Count > 0 ? this[Count - 1] : null;
					// A negative result marks an ordinary word. A number word right after a
					// spelled-number token is appended to it, so the case of the first word
					// decides the kind.
					if (Utils.liczbaZeSlow(s) < 0)
						Add(new TAToken(TERodzajEnum.slowo, s));
					else if (ost != null && (ost.Rodzaj == TERodzajEnum.liczba_slownaMa || ost.Rodzaj == TERodzajEnum.liczba_slownaWz))
						ost.Text += " " + s;
					else
						Add(new TAToken(char.IsUpper(c) ? TERodzajEnum.liczba_slownaWz : TERodzajEnum.liczba_slownaMa, s));
				}
				else if (!char.IsWhiteSpace(c))
					Add(new TAToken(TERodzajEnum.znak, c.ToString()));
				// Whitespace adds no token and only separates the others.
				i = j;
			}
			for (int k = 0; k < Count; k++)
			{
				TAToken t = this[k];
				if (t.Rodzaj != TERodzajEnum.liczba)
					continue;
				string nast = k + 1 < Count ? this[k + 1].Text.ToLower() : "";
				// The next token is compared in lower case. The unit joins the number and is
				// removed, so "100 zł" becomes one liczbaMiano token.
				if (Array.IndexOf(miana, nast) >= 0)
				{
					t.Rodzaj = TERodzajEnum.liczbaMiano;
					t.Text += " " + this[k + 1].Text;
					RemoveAt(k + 1);
				}
				else if (Array.IndexOf(lata, nast) >= 0)
					t.Rodzaj = TERodzajEnum.liczbaRok;
				else if (Array.IndexOf(Utils.miesiace, nast) >= 0)
					t.Rodzaj = TERodzajEnum.liczbaMiesiac;
				else
				{
					int cyfr = 0;
					foreach (char z in t.Text)
						if (char.IsDigit(z)) cyfr++;
					// Separators are not counted, so "123-456-32-18" has 10 digits and becomes
					// liczbaPeselNip.
					if (cyfr == 10 || cyfr == 11)
						t.Rodzaj = TERodzajEnum.liczbaPeselNip;
				}
			}
		}
	}
}
