/*
 * Loads every uslugodawca row, ordered by id, into this list. Each row is parsed by a new
 * UslugodawcaDaneDB through Read(DataRow), and only its Dane is kept. The GIIF contact persons are
 * not loaded.
 */
using FENLETEC.Classes.Configuration;
using FENLETEC.DB;
using System.Data;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Opis podsumowujący dla UslugodawcaList.
	/// </summary>
	public class UslugodawcaList : System.Collections.Generic.List<UslugodawcaDane>
	{
		/// <summary>
		/// Domyslny konstruktor
		/// </summary>
		public UslugodawcaList()
		{
		}

		/// <summary>
		/// Wczytuje dane z bazy
		/// </summary>
		public  void Read()
		{
			// The column list must include every column that UslugodawcaDaneDB.Read(DataRow) reads
			// by name.
			string query="SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06 "+
				"FROM uslugodawca ORDER BY id_uslugodawcy;";
			// Read does not clear the list, so calling it twice appends every record again. A null
			// or empty result adds nothing.
			DataTable dt=BD.SExQueryDT(query);
			if(dt!=null&&dt.Rows.Count>0)
			{
				foreach(DataRow r in dt.Rows)
				{
					// A new object for each row gives every added Dane its own instance.
					UslugodawcaDaneDB u=new UslugodawcaDaneDB();
					u.Read(r);
					this.Add(u.Dane);
				}
			}
		}
	}
}
