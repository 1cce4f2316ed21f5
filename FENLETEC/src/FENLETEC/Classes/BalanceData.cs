using FENLETEC.Classes;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Pola danych rozproszone dla formatki DBBalance
	/// </summary>
	public sealed class BalanceData
	{
		///<summary>
		/// podatek od spadkow i darowizn
		///</summary>
		private double spadek;

		///<summary>
		/// podatek od czynnosci cywilnoprawnych
		///</summary>
		private double cywilny;

		///<summary>
		/// oplata skarbowa
		///</summary>
		private double skarbowa;

		///<summary>
		/// oplata sadowa
		///</summary>
		private double sadowa;

		///<summary>
		/// oplata za druk ksiegi wieczystej
		///</summary>
		private double ksiega;

		///<summary>
		/// wynagrodzenie notariusza
		///</summary>
		private double wynagrodzenie;

		///<summary>
		/// Podatek VAT
		///</summary>
		private double podatek;

		///<summary>
		/// Podatek od spadków i darowizn
		///</summary>
		public double PodatekOdSpadkowIDarowizn
		{
			get{return spadek;}
			set{spadek=value;}
		}

		///<summary>
		/// Podatek od czynności cywilnoprawnych
		///</summary>
		public double PodatekOdCzynnosciCywilnoPrawnych
		{
			get{return cywilny;}
			set{cywilny=value;}
		}

		///<summary>
		/// Opłata skarbowa
		///</summary>
		public double OplataSkarbowa
		{
			get{return skarbowa;}
			set{skarbowa=value;}
		}

		///<summary>
		/// Opłata sądowa
		///</summary>
		public double OplataSadowa
		{
			get{return sadowa;}
			set{sadowa=value;}
		}

		///<summary>
		/// Opłata za wydruk księgi wieczystej
		///</summary>
		public double OplataZaDrukKsiegiWieczystej
		{
			get{return ksiega;}
			set{ksiega=value;}
		}

		///<summary>
		/// Wynagrodzenie notariusza
		///</summary>
		public double WynagrodzenieNotariusza
		{
			get{return wynagrodzenie;}
			set{wynagrodzenie=value;}
		}

		///<summary>
		/// Podatek VAT
		///</summary>
		public double PodatekVAT
		{
			get{return podatek;}
			set{podatek=value;}
		}

		/// <summary>
		/// defaultowy constructor
		/// </summary>
		public BalanceData()
		{
			// All seven amounts start at zero. The class only stores the values; it does no
			// summing, rounding or checking, and the setters accept negative values as well.
			spadek=0;
			cywilny=0;
			skarbowa=0;
			sadowa=0;
			ksiega=0;
			wynagrodzenie=0;
			podatek=0;
		}
	}
}
