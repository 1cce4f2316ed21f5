namespace FENLETEC.Controls.Delegates
{
	using System;

	/// <summary>
	/// New total of a fee group (PricesForm.OnSumaChange); -1 where a value is not given.
	/// </summary>
	public class SumaKontrolnaOplatEventArgs : EventArgs
	{
		private double suma;
		private double sumaPoprzednia;
		private int indeksGrupy;

		public SumaKontrolnaOplatEventArgs(double suma, double sumaPoprzednia, int indeksGrupy)
		{
			this.suma = suma;
			this.sumaPoprzednia = sumaPoprzednia;
			this.indeksGrupy = indeksGrupy;
		}

		public double Suma { get { return this.suma; } }
		public double SumaPoprzednia { get { return this.sumaPoprzednia; } }
		public int IndeksGrupy { get { return this.indeksGrupy; } }
	}
}
