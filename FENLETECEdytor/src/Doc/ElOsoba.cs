using System;
using Word = Microsoft.Office.Interop.Word;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Strona aktu (osoba). W dokumencie trzy zakładki, po jednej na część: "osoba12_Imie",
	/// "osoba12_Nazwisko", "osoba12_Opis" (12 to Nr osoby).
	/// </summary>
	public class ElOsoba : Element
	{
		#region Właściwości

		private const string name = "osoba";

		private string imie = "";
		private string nazwisko = "";
		private string opis = "";

		public string Imie
		{
			get { return imie; }
			set { imie = value; }
		}

		public string Nazwisko
		{
			get { return nazwisko; }
			set { nazwisko = value; }
		}

		public string Opis
		{
			get { return opis; }
			set { opis = value; }
		}

		/// <summary>
		/// Numer osoby w nazwach zakładek, nadawany przez ElOsoby.Add.
		/// </summary>
		public int Nr { get; internal set; }

		public Word.Range ImieRange { get; internal set; }
		public Word.Range NazwiskoRange { get; internal set; }

		/// <summary>
		/// Obszar opisu osoby.
		/// </summary>
		public Word.Range TextRange { get; internal set; }

		#endregion Właściwości

		#region Metody

		public ElOsoba()
		{
			Type = TypElementu.Osoba;
		}

		/// <summary>
		/// Zaznaczony tekst "imię nazwisko opis" (przy SurnameBf "nazwisko imię opis") dzieli na
		/// części; jedno słowo to samo nazwisko. Pusty obszar dostaje szkielet osoby (Wstaw).
		/// </summary>
		public void Create(Word.Range r)
		{
			if (r.Start == r.End)
			{
				Wstaw(r);
				return;
			}
			string t = r.Text;
			string sep = " \t,\v\r";
			int[] granice = new int[4];
			int i = 0;
			for (int n = 0; n < 4; n += 2)
			{
				while (i < t.Length && sep.IndexOf(t[i]) > -1)
				{
					i++;
				}
				granice[n] = i;
				while (i < t.Length && sep.IndexOf(t[i]) < 0)
				{
					i++;
				}
				granice[n + 1] = i;
			}
			while (i < t.Length && sep.IndexOf(t[i]) > -1)
			{
				i++;
			}
			int koniec = t.TrimEnd().Length;
			Word.Range pierwsze = Zakres(r, r.Start + granice[0], r.Start + granice[1]);
			Word.Range drugie = Zakres(r, r.Start + granice[2], r.Start + granice[3]);
			TextRange = Zakres(r, r.Start + Math.Min(i, koniec), r.Start + koniec);
			if (granice[2] == granice[3])
			{
				// Jedno słowo: nazwisko bez imienia
				drugie = pierwsze;
				pierwsze = Zakres(r, r.Start + granice[1], r.Start + granice[1]);
			}
			if (EdytorConfiguration.Edytor.SurnameBf && granice[2] < granice[3])
			{
				NazwiskoRange = pierwsze;
				ImieRange = drugie;
			}
			else
			{
				ImieRange = pierwsze;
				NazwiskoRange = drugie;
			}
			Imie = ImieRange.Text;
			Nazwisko = NazwiskoRange.Text;
			Opis = TextRange.Text;
		}

		/// <summary>
		/// Wpisuje osobę w miejsce r: imię i nazwisko pogrubione, opis po przecinku lub w nowym
		/// akapicie (DescBelow); puste części dostają tekst zastępczy. Wyrównanie StringAligin,
		/// przy LinePerson linia kresek do marginesu za opisem.
		/// </summary>
		public void Wstaw(Word.Range r)
		{
			string i = Imie.Length > 0 ? Imie : "Imię";
			string n = Nazwisko.Length > 0 ? Nazwisko : "Nazwisko";
			string o = Opis.Length > 0 ? Opis : "opis";
			string pierwsze = EdytorConfiguration.Edytor.SurnameBf ? n : i;
			string drugie = EdytorConfiguration.Edytor.SurnameBf ? i : n;
			string sep = EdytorConfiguration.Edytor.DescBelow ? "\r" : ", ";
			r.Text = pierwsze + " " + drugie + sep + o;
			int s = r.Start;
			r.Bold = 0;
			Zakres(r, s, s + pierwsze.Length + 1 + drugie.Length).Bold = 1;
			Word.Range r1 = Zakres(r, s, s + pierwsze.Length);
			Word.Range r2 = Zakres(r, s + pierwsze.Length + 1, s + pierwsze.Length + 1 + drugie.Length);
			ImieRange = EdytorConfiguration.Edytor.SurnameBf ? r2 : r1;
			NazwiskoRange = EdytorConfiguration.Edytor.SurnameBf ? r1 : r2;
			TextRange = Zakres(r, r.End - o.Length, r.End);
			r.ParagraphFormat.Alignment = Wyrownanie(EdytorConfiguration.Edytor.StringAligin);
			if (EdytorConfiguration.Edytor.LinePerson)
			{
				Word.Range k = Zakres(r, r.End, r.End);
				object wyrownanie = Word.WdTabAlignment.wdAlignTabRight;
				object wypelnienie = Word.WdTabLeader.wdTabLeaderDashes;
				Word.PageSetup ps = dokument.PageSetup;
				k.Paragraphs.TabStops.Add(ps.PageWidth - ps.LeftMargin - ps.RightMargin, ref wyrownanie, ref wypelnienie);
				k.InsertAfter("\t");
			}
			Imie = ImieRange.Text;
			Nazwisko = NazwiskoRange.Text;
			Opis = TextRange.Text;
		}

		/// <summary>
		/// Rozdziela nagłówek "imię nazwisko" (przy SurnameBf odwrotnie) i wpisuje obie części;
		/// jedno słowo to nazwisko.
		/// </summary>
		public void SetImieNazwisko(string header)
		{
			string[] slowa = header.Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			string pierwsze = slowa.Length > 1 ? slowa[0] : " ";
			string drugie = slowa.Length > 1 ? slowa[1].Trim() : slowa.Length > 0 ? slowa[0] : " ";
			bool odwrotnie = EdytorConfiguration.Edytor.SurnameBf && slowa.Length > 1;
			ImieRange.Text = odwrotnie ? drugie : pierwsze;
			NazwiskoRange.Text = odwrotnie ? pierwsze : drugie;
			Imie = ImieRange.Text.Trim();
			Nazwisko = NazwiskoRange.Text.Trim();
		}

		/// <summary>
		/// Dodaje część odczytaną z zakładki dokumentu.
		/// </summary>
		internal void AddPart(string czesc, Word.Range r)
		{
			if (czesc == ElOsobaPartType.Imie.ToString())
			{
				ImieRange = r;
				Imie = r.Text.Trim();
			}
			else if (czesc == ElOsobaPartType.Nazwisko.ToString())
			{
				NazwiskoRange = r;
				Nazwisko = r.Text.Trim();
			}
			else if (czesc == ElOsobaPartType.Opis.ToString())
			{
				TextRange = r;
				Opis = r.Text.Trim();
			}
		}

		public override void Clear()
		{
			imie = "";
			nazwisko = "";
			opis = "";
			ImieRange = null;
			NazwiskoRange = null;
			TextRange = null;
		}

		/// <summary>
		/// Zakłada zakładki części; pusta część zakładki nie dostaje.
		/// </summary>
		public override void Zapisz()
		{
			addBookmark(name + Nr + "_" + ElOsobaPartType.Imie, ImieRange);
			addBookmark(name + Nr + "_" + ElOsobaPartType.Nazwisko, NazwiskoRange);
			addBookmark(name + Nr + "_" + ElOsobaPartType.Opis, TextRange);
		}

		/// <summary>
		/// Usuwa zakładki osoby, a przy DelosText także jej tekst.
		/// </summary>
		public override void Usun()
		{
			UsunZakladki();
			if (EdytorConfiguration.Edytor.DelosText)
			{
				int s = Math.Min(Math.Min(ImieRange.Start, NazwiskoRange.Start), TextRange.Start);
				int e = Math.Max(Math.Max(ImieRange.End, NazwiskoRange.End), TextRange.End);
				Zakres(TextRange, s, e).Text = "";
			}
		}

		internal void UsunZakladki()
		{
			delBookmark(name + Nr + "_" + ElOsobaPartType.Imie);
			delBookmark(name + Nr + "_" + ElOsobaPartType.Nazwisko);
			delBookmark(name + Nr + "_" + ElOsobaPartType.Opis);
		}

		/// <summary>
		/// Czy r dotyka którejś części osoby.
		/// </summary>
		internal bool PartInRange(Word.Range r)
		{
			return WZakresie(ImieRange, r) || WZakresie(NazwiskoRange, r) || WZakresie(TextRange, r);
		}

		public static bool IsSameType(string na)
		{
			return na.IndexOf(name) == 0;
		}

		internal static int Numer(string na, out string czesc)
		{
			return Numer(na, name, out czesc);
		}

		#endregion Metody
	}
}
