using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FENLETEC.Classes;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Fee row with entry fields. Every change recomputes the row (Przelicz), shows its amount and
	/// raises OnAnyValueChanged. Subclasses add their fields in Initialize, which the base
	/// constructor calls before their own constructors run.
	/// </summary>
	public class CalcKwotaPanel : CalcBrakPanel
	{
		protected TextBox wartoscTB;
		private Label kwotaLabel;
		private int x = 145;

		public override event EventHandler OnAnyValueChanged;

		public CalcKwotaPanel()
		{
			kwotaLabel = new Label();
			kwotaLabel.TextAlign = ContentAlignment.MiddleLeft;
			kwotaLabel.SetBounds(x, 2, this.Width - x - 5, 20);
			this.Controls.Add(kwotaLabel);
		}

		public override double WartoscPrzedmiotu
		{
			get { return Liczba(wartoscTB); }
			set { wartoscTB.Text = value.ToString(); }
		}

		/// <summary>
		/// Adds a labelled field after the previous one.
		/// </summary>
		protected T Pole<T>(string nazwa, T pole) where T : Control
		{
			Label etykieta = new Label();
			etykieta.Text = nazwa;
			etykieta.TextAlign = ContentAlignment.MiddleRight;
			etykieta.SetBounds(x, 2, 75, 20);
			pole.SetBounds(x + 77, 1, 75, 20);
			NumericBox liczba = pole as NumericBox;
			if (liczba != null)
				liczba.OnValueChanged += new EventHandler(Zmiana);
			else
				pole.TextChanged += new EventHandler(Zmiana);
			this.Controls.Add(etykieta);
			this.Controls.Add(pole);
			x += 155;
			return pole;
		}

		private void Zmiana(object sender, EventArgs e)
		{
			// Fields filled in Initialize change before the row is complete.
			if (kwotaLabel == null)
				return;
			Przelicz();
			double kwota = KwotaNotarialna + KwotaWypisy + KwotaKW + KwotaInna + KwotaPCC + KwotaSD + KwotaSkarbowa + KwotaSadowa;
			if (KwotaPodatku != 0)
				kwotaLabel.Text = String.Format("{0:0.00} zł + VAT {1:0.00} = {2:0.00} zł", KwotaNetto, KwotaPodatku, KwotaBrutto);
			else
				kwotaLabel.Text = kwota == 0 ? "" : String.Format("{0:0.00} zł", kwota);
			if (OnAnyValueChanged != null)
				OnAnyValueChanged(this, e);
		}

		/// <summary>
		/// Number in the field, with a comma or a dot; empty or bad text gives 0.
		/// </summary>
		protected static double Liczba(TextBox pole)
		{
			double wynik;
			double.TryParse(pole.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out wynik);
			return wynik;
		}

		/// <summary>
		/// Notary's net fee with the VAT at the rate in the field.
		/// </summary>
		protected void Netto(double netto, TextBox vatTB)
		{
			KwotaNetto = netto;
			KwotaPodatku = netto * Liczba(vatTB) / 100d;
			KwotaBrutto = KwotaNetto + KwotaPodatku;
		}
	}

	/// <summary>
	/// Notary's fee from the subject value (CalcOplaty.FCalcTaksa), shared by "przez", with VAT.
	/// </summary>
	public class CalcOplataNotPanel : CalcKwotaPanel
	{
		private NumericBox przezNB;
		private TextBox vatTB;

		internal override void Initialize()
		{
			base.Initialize();
			wartoscTB = Pole("wartość", new TextBox());
			przezNB = Pole("przez", new NumericBox());
			vatTB = Pole("VAT %", new TextBox());
			przezNB.Value = 1;
			vatTB.Text = "23";
		}

		public override void Przelicz()
		{
			KwotaNotarialna = CalcOplaty.FCalcTaksa(WartoscPrzedmiotu, Math.Max(1, przezNB.Value));
			Netto(KwotaNotarialna, vatTB);
		}
	}

	/// <summary>
	/// Fee for copies (wypisy) as entered, with VAT.
	/// </summary>
	public class CalcWypisyPanel : CalcKwotaPanel
	{
		private TextBox vatTB;

		internal override void Initialize()
		{
			base.Initialize();
			wartoscTB = Pole("kwota", new TextBox());
			vatTB = Pole("VAT %", new TextBox());
			vatTB.Text = "23";
		}

		public override void Przelicz()
		{
			KwotaWypisy = WartoscPrzedmiotu;
			Netto(KwotaWypisy, vatTB);
		}
	}

	/// <summary>
	/// Notary's fee for a land register (KW) application (CalcOplaty.FCalcKW), with VAT.
	/// </summary>
	public class CalcOplataKWPanel : CalcKwotaPanel
	{
		private TextBox vatTB;

		internal override void Initialize()
		{
			base.Initialize();
			wartoscTB = Pole("kwota", new TextBox());
			vatTB = Pole("VAT %", new TextBox());
			vatTB.Text = "23";
		}

		public override void Przelicz()
		{
			KwotaKW = CalcOplaty.FCalcKW(WartoscPrzedmiotu);
			Netto(KwotaKW, vatTB);
		}
	}

	/// <summary>
	/// PCC tax at a rate in percent (CalcOplaty.FCalcPCC).
	/// </summary>
	public class CalcOplataPCCPanel : CalcKwotaPanel
	{
		private TextBox stawkaTB;

		internal override void Initialize()
		{
			base.Initialize();
			wartoscTB = Pole("wartość", new TextBox());
			stawkaTB = Pole("stawka %", new TextBox());
			stawkaTB.Text = "2";
		}

		public override void Przelicz()
		{
			KwotaPCC = CalcOplaty.FCalcPCC(WartoscPrzedmiotu, Liczba(stawkaTB));
		}
	}

	/// <summary>
	/// Court fee from the subject value, shared by "przez" (CalcOplaty.FCalcOplataSadowa).
	/// </summary>
	public class CalcOplataSadPanel : CalcKwotaPanel
	{
		private NumericBox przezNB;

		internal override void Initialize()
		{
			base.Initialize();
			wartoscTB = Pole("wartość", new TextBox());
			przezNB = Pole("przez", new NumericBox());
			przezNB.Value = 1;
		}

		public override void Przelicz()
		{
			KwotaSadowa = CalcOplaty.FCalcOplataSadowa(WartoscPrzedmiotu, przezNB.Value);
		}
	}

	/// <summary>
	/// Inheritance and gift tax (SD) of a tax group above the tax-free amount (CalcOplaty.FCalcSD).
	/// </summary>
	public class CalcOplataSDPanel : CalcKwotaPanel
	{
		private NumericBox grupaNB;
		private TextBox wolnaTB;

		internal override void Initialize()
		{
			base.Initialize();
			wartoscTB = Pole("wartość", new TextBox());
			grupaNB = Pole("grupa", new NumericBox());
			wolnaTB = Pole("kwota wolna", new TextBox());
			grupaNB.Value = 1;
		}

		public override void Przelicz()
		{
			KwotaSD = CalcOplaty.FCalcSD(WartoscPrzedmiotu, grupaNB.Value, Liczba(wolnaTB));
		}
	}

	/// <summary>
	/// Other fee as entered.
	/// </summary>
	public class CalcInnePanel : CalcKwotaPanel
	{
		internal override void Initialize()
		{
			base.Initialize();
			wartoscTB = Pole("kwota", new TextBox());
		}

		public override void Przelicz()
		{
			KwotaInna = WartoscPrzedmiotu;
		}
	}

	/// <summary>
	/// Stamp duty (opłata skarbowa) as entered.
	/// </summary>
	public class CalcOplataSkarbPanel : CalcKwotaPanel
	{
		internal override void Initialize()
		{
			base.Initialize();
			wartoscTB = Pole("kwota", new TextBox());
		}

		public override void Przelicz()
		{
			KwotaSkarbowa = WartoscPrzedmiotu;
		}
	}

	/// <summary>
	/// Remarks row, without amounts.
	/// </summary>
	public class CalcUwagiPanel : CalcKwotaPanel
	{
		private TextBox uwagiTB;

		public override double WartoscPrzedmiotu { get { return 0; } set { } }

		internal override void Initialize()
		{
			base.Initialize();
			uwagiTB = Pole("uwagi", new TextBox());
			uwagiTB.Width = 540;
		}
	}
}
