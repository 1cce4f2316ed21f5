using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Word = Microsoft.Office.Interop.Word;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Opłata w tekście aktu: zakładki "oplata12_TEXT" (tekst) i "oplata12_KWOTA" (kwota) oraz
	/// zmienna "oplata12_VRBLE" z rodzajem, grupą, stawką, wartością przedmiotu, grupą
	/// podatkową, nagłówkiem i uwagami (12 to Nr).
	/// </summary>
	public class ElOplata : Element
	{
		#region Właściwości

		private const string name = "oplata";

		private string text = "";
		private string uwagi = "";
		private string textRtf = "";

		public RodzajOplaty Rodzaj = RodzajOplaty.none;

		/// <summary>
		/// Grupa opłat; 0 to jeszcze bez grupy (nową nadaje ElOplaty.Add).
		/// </summary>
		public int Gr { get; set; }

		/// <summary>
		/// Numer opłaty w nazwach zakładek i zmiennej, nadawany przez ElOplaty.Add.
		/// </summary>
		public int Nr { get; internal set; }

		public Word.Range TextRange { get; internal set; }
		public Word.Range KwotaRange { get; internal set; }

		public decimal Kwota { get; set; }
		public double TaxStawka { get; set; }
		public decimal SubjectValue { get; set; }
		public int TaxGrupa { get; set; }
		public bool HasHead { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public string Uwagi
		{
			get { return uwagi; }
			set { uwagi = value; }
		}

		public string TextRtf
		{
			get { return textRtf; }
			set { textRtf = value; }
		}

		// Zmienna odczytana z dokumentu
		internal bool Zmienna;

		#endregion Właściwości

		#region Metody

		public ElOplata()
		{
			Type = TypElementu.Oplata;
		}

		/// <summary>
		/// W pustym miejscu wstawia akapit: tekst opłaty (Text, a gdy pusty tekst rodzaju z
		/// ustawień) i za spacją kwotę. Zaznaczony tekst staje się opłatą: liczba na jego końcu (z "zł" lub
		/// bez) to kwota; bez niej kwota dochodzi za tekstem przy zapisie.
		/// </summary>
		public void Create(Word.Range r)
		{
			if (Rodzaj == RodzajOplaty.oplata_vat && TaxStawka == 0)
			{
				TaxStawka = EdytorConfiguration.Edytor.StawkaPodatkuVat;
			}
			int s = r.Start;
			if (s == r.End)
			{
				if (Text.Length == 0)
				{
					string[] u = Ustawienia();
					Text = (u[0].Length > 0 ? u[0] : u[3]).Replace("\r\n", "\r");
				}
				string kwota = KwotaText();
				r.Text = Text + " " + kwota + "\r";
				TextRange = Zakres(r, s, s + Text.Length);
				KwotaRange = Zakres(r, r.End - kwota.Length - 1, r.End - 1);
				return;
			}
			string t = r.Text.TrimEnd();
			Match m = Regex.Match(t, @"-?\d[\d.]*(,\d+)?(\s*zł)?$");
			if (m.Success)
			{
				KwotaRange = Zakres(r, s + m.Index, s + t.Length);
				Kwota = Odczytaj(m.Value);
				TextRange = Zakres(r, s, s + t.Substring(0, m.Index).TrimEnd().Length);
			}
			else
			{
				TextRange = Zakres(r, s, s + t.Length);
				KwotaRange = Zakres(r, s + t.Length, s + t.Length);
				KwotaRange.InsertBefore(" ");
				KwotaRange.Start = KwotaRange.End;
			}
			Text = TextRange.Text;
		}

		/// <summary>
		/// Kopia do edycji (OplataEdycjaForm); obszary w dokumencie te same.
		/// </summary>
		public ElOplata Kopia()
		{
			return (ElOplata)MemberwiseClone();
		}

		public override void Clear()
		{
			Rodzaj = RodzajOplaty.none;
			Gr = 0;
			Kwota = 0;
			TaxStawka = 0;
			SubjectValue = 0;
			TaxGrupa = 0;
			HasHead = false;
			text = "";
			uwagi = "";
			textRtf = "";
			TextRange = null;
			KwotaRange = null;
		}

		/// <summary>
		/// Zaokrągla kwotę (K*Styl rodzaju) i wartość przedmiotu (P*Styl), wpisuje tekst i kwotę
		/// do dokumentu, zakłada obie zakładki i zapisuje zmienną.
		/// </summary>
		public override void Zapisz()
		{
			string[] u = Ustawienia();
			SubjectValue = Zaokraglij(SubjectValue, u[1]);
			Kwota = Zaokraglij(Kwota, u[2]);
			if (TextRange.Text != Text)
			{
				TextRange.Text = Text;
			}
			KwotaRange.Text = KwotaText();
			addBookmark(name + Nr + "_" + ElOplatyPartType.TEXT, TextRange);
			addBookmark(name + Nr + "_" + ElOplatyPartType.KWOTA, KwotaRange);
			CultureInfo c = CultureInfo.InvariantCulture;
			addVariable(name + Nr + "_" + ElOplatyPartType.VRBLE, Rodzaj + ";" + Gr + ";" + TaxStawka.ToString(c) + ";"
				+ SubjectValue.ToString(c) + ";" + TaxGrupa + ";" + (HasHead ? 1 : 0) + ";" + Uwagi);
		}

		/// <summary>
		/// Usuwa zakładki i zmienną; tekst zostaje w dokumencie.
		/// </summary>
		public override void Usun()
		{
			delBookmark(name + Nr + "_" + ElOplatyPartType.TEXT);
			delBookmark(name + Nr + "_" + ElOplatyPartType.KWOTA);
			delVariable(name + Nr + "_" + ElOplatyPartType.VRBLE);
		}

		/// <summary>
		/// Czy r dotyka tekstu lub kwoty opłaty (kursor na początku części też).
		/// </summary>
		public bool PartInRange(Word.Range r)
		{
			return WZakresie(TextRange, r) || WZakresie(KwotaRange, r);
		}

		internal void AddPart(string czesc, Word.Range r)
		{
			if (czesc == ElOplatyPartType.TEXT.ToString())
			{
				TextRange = r;
				Text = r.Text.Trim();
			}
			else if (czesc == ElOplatyPartType.KWOTA.ToString())
			{
				KwotaRange = r;
				Kwota = Odczytaj(r.Text);
			}
		}

		internal void AddVariable(Word.Variable v)
		{
			string[] pola = v.Value.Split(new char[] { ';' }, 7);
			if (pola.Length < 7)
			{
				return;
			}
			CultureInfo c = CultureInfo.InvariantCulture;
			Rodzaj = GetRodzaj(pola[0]);
			Gr = Convert.ToInt32(pola[1]);
			TaxStawka = Convert.ToDouble(pola[2], c);
			SubjectValue = Convert.ToDecimal(pola[3], c);
			TaxGrupa = Convert.ToInt32(pola[4]);
			HasHead = pola[5] == "1";
			Uwagi = pola[6];
			Zmienna = true;
		}

		/// <summary>
		/// Kwota w tekście: dwa miejsca po przecinku, przy KropkiWTys kropki w tysiącach, przy
		/// AddCurr " zł"; np. 1.000,00 zł.
		/// </summary>
		private string KwotaText()
		{
			NumberFormatInfo nf = new NumberFormatInfo();
			nf.NumberDecimalSeparator = ",";
			nf.NumberGroupSeparator = EdytorConfiguration.Edytor.KropkiWTys ? "." : "";
			return Kwota.ToString("N2", nf) + (EdytorConfiguration.Edytor.AddCurr ? " zł" : "");
		}

		/// <summary>
		/// Kwota z tekstu: przecinek lub (bez przecinka) kropka przed jedną-dwiema ostatnimi
		/// cyframi to grosze, pozostałe kropki i spacje to tysiące. Bez cyfr zero.
		/// </summary>
		private static decimal Odczytaj(string t)
		{
			t = Regex.Replace(t, @"[^\d,.\-]", "");
			if (t.IndexOf(',') < 0)
			{
				t = Regex.Replace(t, @"\.(?=\d{1,2}$)", ",");
			}
			t = t.Replace(".", "").Replace(',', '.');
			decimal k;
			return decimal.TryParse(t, NumberStyles.Number, CultureInfo.InvariantCulture, out k) ? k : 0;
		}

		/// <summary>
		/// Tekst z ustawień, styl zaokrąglenia podstawy (P*Styl), kwoty (K*Styl) i nazwa rodzaju.
		/// </summary>
		private string[] Ustawienia()
		{
			FENLETEC.Classes.Configuration.Edytor.Edytor e = EdytorConfiguration.Edytor;
			switch (Rodzaj)
			{
				case RodzajOplaty.oplata_notarialna:
					return new string[] { e.NotarialnaText, e.PNotarialnaStyl, e.KNotarialnaStyl, "Opłata notarialna" };
				case RodzajOplaty.oplata_vat:
					return new string[] { e.VatText, e.PVatStyl, e.KVatStyl, "Podatek VAT" };
				case RodzajOplaty.oplata_sd:
					return new string[] { e.SdText, e.PsdStyl, e.KSdStyl, "Opłata SD" };
				case RodzajOplaty.oplata_pcc:
					return new string[] { e.PccText, e.PPccStyl, e.KPccStyl, "Opłata PCC" };
				case RodzajOplaty.oplata_sadowa:
					return new string[] { e.SadowaText, e.PSadowaStyl, e.KSadowaStyl, "Opłata sądowa" };
				case RodzajOplaty.oplata_skarbowa:
					return new string[] { e.SkarbowaText, e.PSkarbowaStyl, e.KSkarbowaStyl, "Opłata skarbowa" };
				case RodzajOplaty.oplata_zakw:
					return new string[] { e.ZakwText, e.PZakeStyl, e.KZaKwStyl, "Opłata za księgę wieczystą" };
				default:
					return new string[] { "", "0", "0", "Opłata" };
			}
		}

		/// <summary>
		/// Zaokrąglenie wg stylu z ustawień (indeks listy 0-12): 0 brak, dalej po trzy dla 1 zł,
		/// 10 gr, 1 gr i 0,1 gr: w górę, w dół, od połowy w górę.
		/// </summary>
		private static decimal Zaokraglij(decimal k, string styl)
		{
			int st;
			if (!int.TryParse(styl, out st) || st < 1 || st > 12)
			{
				return k;
			}
			decimal krok = new decimal[] { 1m, 0.1m, 0.01m, 0.001m }[(st - 1) / 3];
			decimal x = k / krok;
			switch ((st - 1) % 3)
			{
				case 0:
					x = Math.Ceiling(x);
					break;
				case 1:
					x = Math.Floor(x);
					break;
				default:
					x = Math.Round(x, MidpointRounding.AwayFromZero);
					break;
			}
			return x * krok;
		}

		public static RodzajOplaty GetRodzaj(string s)
		{
			try
			{
				return (RodzajOplaty)Enum.Parse(typeof(RodzajOplaty), s.Trim('\'', ' '));
			}
			catch (ArgumentException)
			{
				return RodzajOplaty.none;
			}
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
