using System;
using Word = Microsoft.Office.Interop.Word;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Paragraf aktu (§) idący do repertorium. W dokumencie zakładka "paragraf12" (12 to Nr).
	/// </summary>
	public class ElParagraf : Element
	{
		#region Właściwości

		private const string name = "paragraf";

		private Word.Range bkRange;

		public Word.Range Range
		{
			get { return bkRange; }
		}

		/// <summary>
		/// Numer paragrafu w nazwie zakładki, nadawany przez ElParagrafy.Add.
		/// </summary>
		public int Nr { get; internal set; }

		public string Text
		{
			get { return bkRange == null ? "" : bkRange.Text.Trim(); }
		}

		#endregion Właściwości

		#region Metody

		public ElParagraf()
		{
			Type = TypElementu.Paragraf;
		}

		/// <summary>
		/// Zaznaczony tekst staje się paragrafem. W pustym miejscu wstawia nagłówek "§ n."
		/// (n o jeden większe od liczby paragrafów w dokumencie), pogrubiony i wyrównany wg
		/// Paraligin.
		/// </summary>
		public void Create(Word.Range r)
		{
			if (r.Start == r.End)
			{
				int n = 1;
				foreach (Word.Bookmark b in dokument.Bookmarks)
				{
					if (IsSameType(b.Name))
					{
						n++;
					}
				}
				r.Text = "§ " + n + ".";
				r.Bold = 1;
				r.ParagraphFormat.Alignment = Wyrownanie(EdytorConfiguration.Edytor.Paraligin);
			}
			bkRange = r;
		}

		internal void Create(Word.Bookmark b)
		{
			Nr = Numer(b.Name, name, out _);
			bkRange = b.Range;
		}

		public override void Clear()
		{
			bkRange = null;
		}

		public override void Zapisz()
		{
			addBookmark(name + Nr, bkRange);
		}

		/// <summary>
		/// Usuwa zakładkę, a przy DelPartText także tekst paragrafu.
		/// </summary>
		public override void Usun()
		{
			delBookmark(name + Nr);
			if (EdytorConfiguration.Edytor.DelPartText)
			{
				bkRange.Text = "";
			}
		}

		public static bool IsSameType(string na)
		{
			return na.IndexOf(name) == 0;
		}

		#endregion Metody
	}
}
