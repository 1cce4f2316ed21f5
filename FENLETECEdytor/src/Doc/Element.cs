using System;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Base for deed parts stored in Word as bookmarks or document variables. The document
	/// reference is static, so all elements share one document, and SetDocRef must be called before
	/// any save or delete.
	/// </summary>
	abstract public class Element
	{
		#region Właściwości

		private TypElementu type;

		// Referencja do dokumentu
		public static Word.Document dokument;

		/// <summary>
		/// Typ elementu
		/// </summary>
		/// 
		public TypElementu Type
		{
			get { return type; }
			set { type = value; }
		}

		#endregion Właściwości

		#region Metody abstrakcyjne

		public abstract void Zapisz();
		public abstract void Usun();
		public abstract void Clear();

		#endregion Metody abstrakcyjne

		#region Funkcje działające na zakładkach i zmiennych

		/// <summary>
		/// Dodaje zakładkę do dokumentu, jeżeli nie istnieje to tworzy ją, jeżeli
		/// istnieje zostanie umieszczona w nowym miejscu
		/// </summary>
		/// <param name="r">Docelowe miejsce zakładki</param>
		/// <param name="bkName">Nazwa zakładki</param>
		/// <returns>True jak ok : </returns>
		/// 
		protected bool addBookmark(string bkName, Word.Range r)
		{
			// Dokument musi być ustawiony przed urzyciem
			if (dokument == null) 
			{
				return false;
			}
			// An empty range cannot carry a bookmark, so nothing is added and false is returned. r
			// itself must not be null.
			if (r.Start == r.End)
			{
				return false;
			}
			else
			{
				object bkRange = r;
				// Jeżeli istnieje to usuwamy i dodajemy zawsze na nowo !!!!!
				delBookmark(bkName);

				dokument.Bookmarks.Add(bkName, ref bkRange);
				return true;
			}
		}
		/// <summary>
		/// Usuwa zadaną zakładkę w dokumencie
		/// </summary>
		/// <param name="bkName">Nazwa zakładki do usunięcia</param>
		/// <returns>True jak zakładka została odnaleziona</returns>
		/// 
		protected bool delBookmark(string bkName)
		{
			object oBKName = bkName;
			// Any exception, including one from a null document, is swallowed and reported as
			// false.
			try
			{
				if (dokument.Bookmarks.Exists(bkName))
				{
					dokument.Bookmarks.get_Item(ref oBKName).Delete();
					return true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Dodaje zmienną do dokumentu, jeżeli nie istnieje przypisuje ją do dokumentu, jeżeli
		/// istnieje zmienia jej wartość
		/// </summary>
		/// <param name="name">Nazwa zmiennej</param>
		/// <param name="value">Wartość zmiennej</param>
		/// <returns>True jak ok</returns>
		/// 
		protected bool addVariable(string name, string value)
		{
			object vValue = value;
			object vName = name;

			// Both branches return true. A COM failure or an unset document surfaces as an
			// exception, not as false.
			if (existsVariable(name) == false)
			{
				dokument.Variables.Add(name, ref vValue);
				return true;
			} else
			{
				dokument.Variables.get_Item(ref vName).Value = value;
				return true;
			}
		}
		/// <summary>
		/// Stores the decimal text, e.g. 7 becomes "7".
		/// </summary>
		protected bool addVariable(string name, int value)
		{
			return addVariable(name, value.ToString());
		}
		/// <summary>
		/// Usuwa zmienną z dokumentu
		/// </summary>
		/// <param name="name">Nazwa zmiennej do usunięcia</param>
		/// <returns>True jak zmienna została usunięta</returns>
		/// 
		protected bool delVariable(string name)
		{
			object vName = name;
			if (existsVariable(name))
			{
				dokument.Variables.get_Item(ref vName).Delete();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sprawdza czy zmienna o podanej nazwie istnieje w dokumencie
		/// </summary>
		protected bool existsVariable(string name)
		{
			// Przy więcej niż 25 zmiennych odwołanie bezpośrednio po nazwie,
			// przy mniejszej liczbie sprawdzenie kolejno
			object vName = name;

			// In the lookup branch, a missing name shows up as an exception from get_Item, and
			// every error counts as absent. The loop compares names case-sensitively.
			if (dokument.Variables.Count > 25)
			{
				try
				{
					string tst = dokument.Variables.get_Item(ref vName).Name;
					return true;
				} catch {

				}
				return false;

			} else 
			{
				foreach (Word.Variable v in dokument.Variables)
				{
					if (v.Name == name)
					{
						return true;
					}
				}
				return false;
			}
		}

		#endregion Funkcje działające na zakładkach i zmiennych

		#region Set, Get

		public static void SetDocRef(Word.Document doc)
		{
			dokument = doc;
		}

		#endregion Set, Get
		#region Static

		/// <summary>
		/// The first matching check wins. Every shown check after ElTytul matches by prefix, so
		/// reordering can change the result when prefixes overlap.
		/// </summary>
		static internal TypElementu GetType(string name)
		{
			if (ElTytul.IsSameType(name))
			{
				return TypElementu.Tytul;
			}

			if (ElStatystyka.IsSameType(name))
			{
				return TypElementu.Statystyka;
			}

			if (ElNotariusz.IsSameType(name))
			{
				return TypElementu.Notariusz;
			}
			if (ElZastepca.IsSameType(name))
			{
				return TypElementu.Zastepca;
			}

			if (ElReferent.IsSameType(name))
			{
				return TypElementu.Referent;
			}

			if (ElData.IsSameType(name))
			{
				return TypElementu.Data;
			}

			if (ElOsoba.IsSameType(name))
			{
				return TypElementu.Osoba;
			}

			if (ElParagraf.IsSameType(name))
			{
				return TypElementu.Paragraf;
			}

			if (ElOplata.IsSameType(name))
			{
				return TypElementu.Oplata;
			}

			return TypElementu.None;
		}


		/// <summary>
		/// Numer elementu z nazwy zakładki lub zmiennej "prefiks12_CZESC" (12); czesc dostaje
		/// tekst po "_". Zero gdy numeru brak.
		/// </summary>
		static internal int Numer(string name, string prefix, out string czesc)
		{
			string[] pola = name.Substring(prefix.Length).Split('_');
			czesc = pola.Length > 1 ? pola[1] : "";
			int nr;
			return int.TryParse(pola[0], out nr) ? nr : 0;
		}

		/// <summary>
		/// Wyrównanie z ustawień: 1 do lewej, 2 do prawej, 3 do środka.
		/// </summary>
		static internal Word.WdParagraphAlignment Wyrownanie(int ustawienie)
		{
			if (ustawienie == 2)
			{
				return Word.WdParagraphAlignment.wdAlignParagraphRight;
			}
			if (ustawienie == 3)
			{
				return Word.WdParagraphAlignment.wdAlignParagraphCenter;
			}
			return Word.WdParagraphAlignment.wdAlignParagraphLeft;
		}

		/// <summary>
		/// Nowy obszar start..end w dokumencie obszaru r.
		/// </summary>
		static internal Word.Range Zakres(Word.Range r, int start, int end)
		{
			Word.Range z = r.Duplicate;
			z.SetRange(start, end);
			return z;
		}

		/// <summary>
		/// Czy obszar r dotyka części start..end: nachodzi na nią albo, pusty, stoi w niej
		/// (na jej końcu już nie).
		/// </summary>
		static internal bool WZakresie(Word.Range czesc, Word.Range r)
		{
			return czesc != null && r.Start < czesc.End && (czesc.Start < r.End || czesc.Start == r.Start);
		}

		#endregion

	}
}
