/*
 * Holds one group of fee figures as public fields: the value of the subject, the amounts and rates
 * for each kind of charge, and the group's position in the document.
 */
using System.Windows.Forms;

using FENLETEC.Classes;
using FENLETEC.Edytor.Doc;
using Word=Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Oplaty
{
	public class DaneGrupyOplat
	{
		public int pozycjaWDokumencie;
		public decimal wartoscPrzedmiotu;
		public int grupaPodatkowaSD;
		public decimal sdKwota;
		public double stawkaPCC;
		public decimal pccKwota;
		public decimal skarbowaKwota;
		public decimal sadowaKwota;
		public decimal zaKWKwota;
		public decimal notarialnaKwota;
		public decimal vatKwota;
		public decimal vatStawka;

		public DaneGrupyOplat(){
			// The position starts at 9999 and not at zero; every amount and rate starts at zero.
			pozycjaWDokumencie = 9999;
			wartoscPrzedmiotu = 0.0M;
			grupaPodatkowaSD = 0;
			sdKwota = 0.0M;
			stawkaPCC = 0;
			pccKwota = 0.0M;
			skarbowaKwota = 0.0M;
			sadowaKwota = 0.0M;
			zaKWKwota = 0.0M;
			notarialnaKwota = 0.0M;
			vatKwota = 0.0M;
		}

	}
}
