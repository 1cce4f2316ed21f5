using System;
using Word = Microsoft.Office.Interop.Word;
using FENLETEC.Classes;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Element zakładki tytułu. Aktu notarialnego.
	/// </summary>
	public class ElTytul : Element
	{
		#region Właściwości

		private string tytul = "";

		private const string name = "tytul";
		private Word.Range bkRange;

		/// <summary>
		/// Tekst tytułu tak jak widać go w odpowiednio rep. rej. czy pod.
		/// </summary>
		public string Text
		{
			get { return tytul; }
			set { tytul = value; }
		}

		/// <summary>
		/// Zwraca nazwę zakładki w Dokumencie Word'a
		/// </summary>
		public string BKName
		{
			get { return name; }
		}

		public Word.Range Range
		{
			get { return bkRange; }
			set { bkRange = value; }
		}
		#endregion Właściwości

		#region Metody
		public ElTytul()
		{
			Type = TypElementu.Tytul;
		}

		/// <summary>
		/// Zapamiętuje tytuł oraz ustawia zakładkę przy inicjalizacji
		/// </summary>
		/// <param name="r">Referencja do obszaru dokumentu</param>
		public void Create(Word.Range r)
		{
			// An empty range leaves the earlier Range and Text untouched. Zapisz needs Range set,
			// or bkRange is null.
			if (r.Start != r.End)
			{
				Range = r;
				Text = r.Text.Trim();
			}
		}

		/// <summary>
		/// Czyści pola obiektu, tak jak by nie istniał
		/// </summary>
		public override void Clear()
		{
			tytul = "";
			Range = null;
		}

		/// <summary>
		/// Zapisuje dane do dokumentu 
		/// </summary>
		public override void Zapisz()
		{
			// This replaces the range content. The bookmark is re-added below so that it spans the
			// new text.
			bkRange.Text = this.Text;

			// Odstępy przy zakładce
			if (FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.SpacjeWZakladkach == true) 
			{
				// InsertBefore and InsertAfter extend the range, so the bookmark includes the
				// spaces. No trailing space is added after a paragraph mark.
				bkRange.InsertBefore(" ");
				if (bkRange.Text.EndsWith("\r") == false)
				{
					bkRange.InsertAfter(" ");
				}
			}
			// Zakładkę zakładam w całym zakresie słów w dokumencie. Można inserty dodawać w oparciu 
			// o te zakładki
			addBookmark(name, bkRange);
		}

		/// <summary>
		/// Usuwa zakładkę o Tytule z dokumentu
		/// </summary>
		public override void Usun()
		{
			// Range is kept here. Only Clear resets it.
			delBookmark(name);
			Text = "";
		}

		public static bool IsSameType(string na)
		{
			// Exact match only, unlike the prefix checks of the other elements.
			if (name == na)
			{
				return true;
			} else
			{
				return false;
			}
		}


		#endregion Metody
	}
}
