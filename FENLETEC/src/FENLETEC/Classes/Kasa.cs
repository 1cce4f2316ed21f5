/*
 * Kasa keeps two in-memory ArrayLists created by the constructor: kp for KasaPrzyjela entries and
 * kw for KasaWydala entries; nothing is loaded or saved here. DodajKP and DodajKW add either a
 * prepared object or one built from separate values, and return its index. UsunKP and UsunKW
 * remove an entry by index.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using MySQLDriverCS;
using FENLETEC.Classes.DataBase;
using KasaPrzyjela = FENLETEC.Classes.BasicData.KasaPrzyjela;


namespace FENLETEC.Classes
{
	//##########Klasa repzentujaca zbior rozlicznych operacji, ktore daje sie przeprowadzic w kasie#############//
	public class Kasa
	{
		public ArrayList kp;	//lista wszystkich operacji KP
		public ArrayList kw;	//lista wszystkich operacji KW

		#region GETTERS_SETTERS_AREA
		/// <summary>
		/// The KP and KW setters replace the list outright; a null value makes the next Dodaj or
		/// Usun call on that list throw NullReferenceException.
		/// </summary>
		public ArrayList KP
		{
			get{return kp;}
			set{kp=value;}
		}
		public ArrayList KW
		{
			get{return kw;}
			set{kw=value;}
		}
		#endregion

		#region CONSTRUCTOR_AREA
		public Kasa()
		{
			kp=new ArrayList();
			kw=new ArrayList();
	
			InicjujKase();
		}
		#endregion

		#region INIT_AREA
		private void InicjujKase()
		{
		}
		#endregion



		#region DODAWANIE_USUWANIE_OPERACJI_KASOWYCH
		public int DodajKP(KasaPrzyjela kasaP)
		{
			return kp.Add(kasaP);
		}

		public int DodajKP(DateTime dataKP, int numerDokKP, Klient kontrahentKP, string zaCoKP, string numeryFakturKP, double ileKP, string uwagiKP)
		{
			KasaPrzyjela kp=new KasaPrzyjela();
			kp.Dane.Data=dataKP;
			kp.Dane.Numer=numerDokKP;
			kp.Klient=new KlientKasa(kontrahentKP, false);
			kp.Dane.Tytul=zaCoKP;
			kp.Dane.Kwota=ileKP;
			kp.Dane.Uwagi=uwagiKP;
			return this.kp.Add(kp);
		}

		public int DodajKW(KasaWydala kasaW)
		{
			return kw.Add(kasaW);
		}

		public int DodajKW(DateTime dataKW, int numerDokKW, Klient kontrahentKW, string zaCoKW, string numeryFakturKW, double ileKW, string uwagiKW)
		{
			KasaWydala kw=new KasaWydala();
			kw.Data=dataKW;
			kw.Numer=numerDokKW;
			kw.Klient=new KlientKasa(kontrahentKW, false);
			kw.Tytul=zaCoKW;
			kw.Kwota=ileKW;
			kw.Uwagi=uwagiKW;
			return this.kw.Add(kw);
		}

		/// <summary>
		/// A negative or too large index is caught and reported in a message box instead of being
		/// thrown, so the call returns normally either way.
		/// </summary>
		public void UsunKP(int indeks)
		{
			try
			{
				kp.RemoveAt(indeks);
			}
			catch(ArgumentOutOfRangeException)
			{
				MessageBox.Show("Za duzy indeks usuwanego elementu z listy.");
			}
		}

		public void UsunKW(int indeks)
		{
			try
			{
				kw.RemoveAt(indeks);
			}
			catch(ArgumentOutOfRangeException)
			{
				MessageBox.Show("Za duzy indeks usuwanego elementu z listy.");
			}
		}
		#endregion
	}

}
