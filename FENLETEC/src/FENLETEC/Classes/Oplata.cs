using System.Collections;
using System.Windows.Forms;

namespace FENLETEC.Classes
{
	#region Klasa Oplata
	/// <summary>
	/// Klasa Oplata
	/// </summary>
	public class Oplata
	{
		private string nazwa;
		private ArrayList wartosc;
		private ArrayList vat;
		private int procent;

		/// <summary>
		/// Konstruktor klasy przyjmujacy jako parametry nazwe i wartosc oplaty
		/// </summary>
		/// <param name="nazwa">Nazwa</param>
		/// <param name="wartosc">Wartosc</param>
		public Oplata(string nazwa, ArrayList wartosc, ArrayList vat, int procent)
		{
			this.nazwa=nazwa;
			// The lists are stored by reference, so later changes by the caller show through
			// Wartosc and Vat.
			this.wartosc=wartosc;
			this.vat=vat;
			this.procent = procent;
		}

		/// <summary>
		/// Vat stays null here, so its readers must allow for that; procent keeps its default 0 in
		/// this and the next constructor.
		/// </summary>
		public Oplata(string nazwa, ArrayList wartosc)
		{
			this.nazwa=nazwa;
			this.wartosc=wartosc;
			this.vat=null;
		}

		public Oplata(string nazwa, ArrayList wartosc, ArrayList vat)
		{
			this.nazwa=nazwa;
			this.wartosc=wartosc;
			this.vat=vat;
		}

		/// <summary>
		/// Odczytuje nazwe oplaty
		/// </summary>
		public string Nazwa
		{
			get {return nazwa;}
		}

		/// <summary>
		/// Odczytuje wartosc oplaty
		/// </summary>
		public ArrayList Wartosc
		{
			get {return wartosc;}
		}

		public ArrayList Vat
		{
			get { return vat; }
		}
	}
	#endregion
}
