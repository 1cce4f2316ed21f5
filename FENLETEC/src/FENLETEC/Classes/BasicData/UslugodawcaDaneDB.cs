/*
 * Loads, saves and deletes one row of the uslugodawca table, plus up to two contact-person rows
 * from osoba_giif, keeping the values in the public Dane object. Read(long) runs the SELECT from
 * readQuery, hands the first row to Read(DataRow), then fills OsobaGiiF1 and OsobaGiiF2 from
 * osoba_giif. Save picks UPDATE or INSERT by whether Dane.IdUslugodawcy is above zero, and
 * rewrites the contact persons while both tables are write-locked. Each method that reaches the
 * database opens its own BD connection and disposes it in finally, while the query builders only
 * return SQL text.
 */
using System;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.DB;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Opis podsumowujący dla UslugodawcaDaneDB.
	/// </summary>
	public class UslugodawcaDaneDB : Bazowe.IDaneDBBase
	{
		/// <summary>
		/// pola danych
		/// </summary>
		public UslugodawcaDane Dane;

		/// <summary>
		/// domyslny konstruktor
		/// </summary>
		public UslugodawcaDaneDB()
		{
			// Dane is created here so that Read(DataRow) can assign its fields straight away
			// without a null check.
			Dane=new UslugodawcaDane();
		}

		/// <summary>
		/// The column list must hold every column that Read(DataRow) indexes by name, because
		/// indexing a column the row does not have throws. The id is written as decimal text inside
		/// quotes, for example 12 gives WHERE id_uslugodawcy='12'.
		/// </summary>
		private string readQuery(long idUslugodawcy)
		{
			return "SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06 FROM Uslugodawca WHERE id_uslugodawcy='"+idUslugodawcy.ToString()+"'";
		}

		/// <summary>
		/// Wczytanie danych z bazy
		/// </summary>
		public void Read(long idUslugodawcy)
		{
			// The connection uses the configured IP and database with the default user and
			// password. It is closed in finally, so it is released even when a query or conversion
			// throws.
			BD bd=new BD(RepertoriumConfiguration.IP,RepertoriumConfiguration.Baza,BD.DomyslnyUzytkownik,BD.DomyslneHaslo);
			try
			{
				DataTable dt=bd.ExQueryDT(readQuery(idUslugodawcy));
				// When no row matches, Dane keeps whatever values it had before the call and the
				// method goes on to read the contact persons.
				if((dt!=null)&&dt.Rows.Count>0)
				{
					DataRow r=dt.Rows[0];
					Read(r);
				}
				//wczytujemy osoby kontaktowe GIIF
				dt=bd.ExQueryDT("SELECT id_osoby, id_uslugodawcy, imie, nazwisko, stanowisko, telefon, faks, telefon_komorkowy, email FROM osoba_giif WHERE id_uslugodawcy="+
					idUslugodawcy.ToString()+" ORDER BY id_osoby;");
				// The rows come back ordered by id_osoby, so the lowest id always becomes
				// OsobaGiiF1. With no rows, OsobaGiiF1 and OsobaGiiF2 are left unchanged.
				if((dt!=null)&&dt.Rows.Count>0)
				{
					DataRow r=dt.Rows[0];
					Dane.OsobaGiiF1=new OsobaGIIF(Convert.ToInt64(r["id_osoby"].ToString()),Convert.ToInt64(r["id_uslugodawcy"].ToString()),
						r["imie"].ToString(),r["nazwisko"].ToString(),r["stanowisko"].ToString(),r["telefon"].ToString(),r["faks"].ToString(),
						r["telefon_komorkowy"].ToString(),r["email"].ToString());
					// Only the first two contact persons are loaded, and a third or later row is
					// ignored.
					if(dt.Rows.Count>1)
					{
						r=dt.Rows[1];
						Dane.OsobaGiiF2=new OsobaGIIF(Convert.ToInt64(r["id_osoby"].ToString()),Convert.ToInt64(r["id_uslugodawcy"].ToString()),
							r["imie"].ToString(),r["nazwisko"].ToString(),r["stanowisko"].ToString(),r["telefon"].ToString(),r["faks"].ToString(),
							r["telefon_komorkowy"].ToString(),r["email"].ToString());
					}
				}
			}
			finally
			{
				bd.Dispose();
			}
		}

		/// <summary>
		/// Wczytanie danych z podanego wiersza
		/// </summary>
		public  void Read(DataRow r)
		{
			// A null row or a row with no values leaves Dane unchanged. A NULL column value turns
			// into an empty string through DBNull.ToString, except for the id and the date, which
			// go through conversions.
			if(r!=null)
			if(r.ItemArray.Length>0)
			{
				if(r.Table.Columns.Contains("id_uslugodawcy"))
				{
					Dane.IdUslugodawcy=Convert.ToInt64(r["id_uslugodawcy"].ToString());
				}
				// The id column is read here no matter what the Contains check found, so the row
				// must carry id_uslugodawcy.
				Dane.IdUslugodawcy=Convert.ToInt64(r["id_uslugodawcy"].ToString());
				Dane.Imie=r["imie"].ToString();
				Dane.Nazwisko=r["nazwisko"].ToString();
				Dane.Nazwa=r["nazwa"].ToString();
				Dane.Ulica=r["ulica"].ToString();
				Dane.NumerDomu=r["numer_domu"].ToString();
				Dane.NumerLokalu=r["numer_lokalu"].ToString();
				Dane.KodPocztowy=r["kod_pocztowy"].ToString();
				Dane.Poczta=r["poczta"].ToString();
				Dane.Miejscowosc=r["miejscowosc"].ToString();
				Dane.Gmina=r["gmina"].ToString();
				Dane.Powiat=r["powiat"].ToString();
				Dane.Wojewodztwo=r["wojewodztwo"].ToString();
				Dane.Kraj=r["kraj"].ToString();
				Dane.Adres=r["adres"].ToString();
				Dane.Email=r["mail"].ToString();
				Dane.Telefon=r["tel"].ToString();
				Dane.Nip=r["nip"].ToString();
				Dane.Regon=r["regon"].ToString();
				Dane.NumerKonta=r["numer_konta"].ToString();
				Dane.NumerJednostki=r["numer_jednostki_organizacyjnej"].ToString();
				Dane.OznaczenieIO=r["oznaczenie_instytucji_obowiazanej"].ToString();
				Dane.SciezkaZapisu=r["sciezka_do_zapisu"].ToString();
				Dane.SciezkaAplikacji=r["sciezka_do_aplikacji"].ToString();
				Dane.PrzedrostekNumeruDokumentu=r["przedrostek_numeru_dokumentu"].ToString();
				Dane.MiejscowoscKarty=r["miejscowosc_karty"].ToString();
				Dane.JednostkaKarty=r["jednostka_karty"].ToString();
				Dane.ObywatelstwoPWDKarty=r["obywatelstwo_pwd_karty"].ToString();
				Dane.KrajPWDKarty=r["kraj_pwd_karty"].ToString();
				Dane.KrajPWJDKarty=r["kraj_pwjd_karty"].ToString();
				Dane.KrajBKarty=r["kraj_b_karty"].ToString();
				Dane.WojewodztwoZamieszkania=r["wojewodztwo_zamieszkania"].ToString();
				Dane.PowiatZamieszkania=r["powiat_zamieszkania"].ToString();
				Dane.GminaZamieszkania=r["gmina_zamieszkania"].ToString();
				Dane.UlicaZamieszkania=r["ulica_zamieszkania"].ToString();
				Dane.NrDomuZamieszkania=r["nr_domu_zamieszkania"].ToString();
				Dane.NrLokaluZamieszkania=r["nr_lokalu_zamieszkania"].ToString();
				Dane.MiejscowoscZamieszkania=r["miejscowosc_zamieszkania"].ToString();
				Dane.KodPocztowyZamieszkania=r["kod_pocztowy_zamieszkania"].ToString();
				Dane.PocztaZamieszkania=r["poczta_zamieszkania"].ToString();
				// The stored birth date comes in as text and is converted by Convertions.DateMToR
				// before it is placed in Dane.
				Dane.DataUrodzeniaNotariusza=Convertions.DateMToR(r["data_urodzenia_notariusza"].ToString());
				Dane.ImieOjcaNotariusza=r["imie_ojca_notariusza"].ToString();
				Dane.ImieMatkiNotariusza=r["imie_matki_notariusza"].ToString();
				Dane.PeselNotariusza=r["pesel_notariusza"].ToString();
				Dane.UG01=r["ug01"].ToString();
				Dane.UG02=r["ug02"].ToString();
				Dane.UG03=r["ug03"].ToString();
				Dane.UG04=r["ug04"].ToString();
				Dane.UG05=r["ug05"].ToString();
				Dane.UG06=r["ug06"].ToString();
			}

		}

		/// <summary>
		/// Wczytanie danych z bazy
		/// </summary>
		public  void Read()
		{
			// An id of zero or less means the record has not been saved yet, so there is nothing
			// to load and the call does nothing.
			if(Dane.IdUslugodawcy>0)
			{
				Read(Dane.IdUslugodawcy);
			}
		}

		/// <summary>
		/// pobranie instrukcji sql update z obiektu
		/// </summary>
		public string UpdateQuery()
		{
			// Each text value passes through StringToMysqlString before it is put between single
			// quotes. The birth date is formatted as yyyy-MM-dd text here, while InsertQuery uses
			// DateRToM. The WHERE clause uses Dane.IdUslugodawcy, so the id must already be set.
			return "UPDATE Uslugodawca SET imie='"+Convertions.StringToMysqlString(Dane.Imie)+"', nazwisko='"+Convertions.StringToMysqlString(Dane.Nazwisko)+
			"', nazwa='"+Convertions.StringToMysqlString(Dane.Nazwa)+"', ulica='"+Convertions.StringToMysqlString(Dane.Ulica)+
			"', numer_domu='"+Convertions.StringToMysqlString(Dane.NumerDomu)+"', numer_lokalu='"+Convertions.StringToMysqlString(Dane.NumerLokalu)+
			"', kod_pocztowy='"+Convertions.StringToMysqlString(Dane.KodPocztowy)+"', poczta='"+Convertions.StringToMysqlString(Dane.Poczta)+
			"', miejscowosc='"+Convertions.StringToMysqlString(Dane.Miejscowosc)+"', gmina='"+Convertions.StringToMysqlString(Dane.Gmina)+
			"', powiat='"+Convertions.StringToMysqlString(Dane.Powiat)+"', wojewodztwo='"+Convertions.StringToMysqlString(Dane.Wojewodztwo)+
			"', kraj='"+Convertions.StringToMysqlString(Dane.Kraj)+"', adres='"+Convertions.StringToMysqlString(Dane.Adres)+
			"', mail='"+Convertions.StringToMysqlString(Dane.Email)+"', tel='"+Convertions.StringToMysqlString(Dane.Telefon)+
			"', nip='"+Convertions.StringToMysqlString(Dane.Nip)+"', regon='"+Convertions.StringToMysqlString(Dane.Regon)+
			"', numer_konta='"+Convertions.StringToMysqlString(Dane.NumerKonta)+"', numer_jednostki_organizacyjnej='"+Convertions.StringToMysqlString(Dane.NumerJednostki)+
			"', oznaczenie_instytucji_obowiazanej='"+Convertions.StringToMysqlString(Dane.OznaczenieIO)+"', sciezka_do_zapisu='"+Convertions.StringToMysqlString(Dane.SciezkaZapisu)+
			"', sciezka_do_aplikacji='"+Convertions.StringToMysqlString(Dane.SciezkaAplikacji)+"', przedrostek_numeru_dokumentu='"+Convertions.StringToMysqlString(Dane.PrzedrostekNumeruDokumentu)+
			"', miejscowosc_karty='"+Convertions.StringToMysqlString(Dane.MiejscowoscKarty)+"', jednostka_karty='"+Convertions.StringToMysqlString(Dane.JednostkaKarty)+
			"', obywatelstwo_pwd_karty='"+Convertions.StringToMysqlString(Dane.ObywatelstwoPWDKarty)+"', kraj_pwd_karty='"+Convertions.StringToMysqlString(Dane.KrajPWDKarty)+
			"', kraj_pwjd_karty='"+Convertions.StringToMysqlString(Dane.KrajPWJDKarty)+"', kraj_b_karty='"+Convertions.StringToMysqlString(Dane.KrajBKarty)+
			"', wojewodztwo_zamieszkania='"+Convertions.StringToMysqlString(Dane.WojewodztwoZamieszkania)+"', powiat_zamieszkania='"+Convertions.StringToMysqlString(Dane.PowiatZamieszkania)+
			"', gmina_zamieszkania='"+Convertions.StringToMysqlString(Dane.GminaZamieszkania)+"', ulica_zamieszkania='"+Convertions.StringToMysqlString(Dane.UlicaZamieszkania)+
			"', nr_domu_zamieszkania='"+Convertions.StringToMysqlString(Dane.NrDomuZamieszkania)+"', nr_lokalu_zamieszkania='"+Convertions.StringToMysqlString(Dane.NrLokaluZamieszkania)+
			"', miejscowosc_zamieszkania='"+Convertions.StringToMysqlString(Dane.MiejscowoscZamieszkania)+"', kod_pocztowy_zamieszkania='"+Convertions.StringToMysqlString(Dane.KodPocztowyZamieszkania)+
			"', poczta_zamieszkania='"+Convertions.StringToMysqlString(Dane.PocztaZamieszkania)+"', data_urodzenia_notariusza='"+Convertions.StringToMysqlString(Dane.DataUrodzeniaNotariusza.ToString("yyyy-MM-dd"))+
			"', imie_ojca_notariusza='"+Convertions.StringToMysqlString(Dane.ImieOjcaNotariusza)+"', imie_matki_notariusza='"+Convertions.StringToMysqlString(Dane.ImieMatkiNotariusza)+
			"', pesel_notariusza='"+Convertions.StringToMysqlString(Dane.PeselNotariusza)+"', ug01='"+Convertions.StringToMysqlString(Dane.UG01)+
			"', ug02='"+Convertions.StringToMysqlString(Dane.UG02)+"', ug03='"+Convertions.StringToMysqlString(Dane.UG03)+
			"', ug04='"+Convertions.StringToMysqlString(Dane.UG04)+"', ug05='"+Convertions.StringToMysqlString(Dane.UG05)+
			"', ug06='"+Convertions.StringToMysqlString(Dane.UG06)+"' WHERE id_uslugodawcy='"+Dane.IdUslugodawcy.ToString()+"'";
		}

		/// <summary>
		/// pobranie instrukcji sql insert z obiektu
		/// </summary>
		public string InsertQuery()
		{
			// VALUES is positional with no column list, so the order here must match the column
			// order of the uslugodawca table. The first value, '0', sits in the id position, and
			// Save reads the real id back afterwards.
			return "INSERT INTO uslugodawca VALUES ('0','"+
				Convertions.StringToMysqlString(Dane.Imie)+"', '"+
				Convertions.StringToMysqlString(Dane.Nazwisko)+"', '"+
				Convertions.StringToMysqlString(Dane.Nazwa)+"', '"+
				Convertions.StringToMysqlString(Dane.Ulica)+"', '"+
				Convertions.StringToMysqlString(Dane.NumerDomu)+"', '"+
				Convertions.StringToMysqlString(Dane.NumerLokalu)+"', '"+
				Convertions.StringToMysqlString(Dane.KodPocztowy)+"', '"+
				Convertions.StringToMysqlString(Dane.Poczta)+"', '"+
				Convertions.StringToMysqlString(Dane.Miejscowosc)+"', '"+
				Convertions.StringToMysqlString(Dane.Gmina)+"', '"+
				Convertions.StringToMysqlString(Dane.Powiat)+"', '"+
				Convertions.StringToMysqlString(Dane.Wojewodztwo)+"', '"+
				Convertions.StringToMysqlString(Dane.Kraj)+"', '"+
				Convertions.StringToMysqlString(Dane.Adres)+"', '"+
				Convertions.StringToMysqlString(Dane.Email)+"', '"+
				Convertions.StringToMysqlString(Dane.Telefon)+"', '"+
				Convertions.StringToMysqlString(Dane.Nip)+"', '"+
				Convertions.StringToMysqlString(Dane.Regon)+"', '"+
				Convertions.StringToMysqlString(Dane.NumerKonta)+"', '"+
				Convertions.StringToMysqlString(Dane.NumerJednostki)+"', '"+
				Convertions.StringToMysqlString(Dane.OznaczenieIO)+"', '"+
				Convertions.StringToMysqlString(Dane.SciezkaZapisu)+"', '"+
				Convertions.StringToMysqlString(Dane.SciezkaAplikacji)+"', '"+
				Convertions.StringToMysqlString(Dane.PrzedrostekNumeruDokumentu)+"', '"+
				Convertions.StringToMysqlString(Dane.MiejscowoscKarty)+"', '"+
				Convertions.StringToMysqlString(Dane.JednostkaKarty)+"', '"+
				Convertions.StringToMysqlString(Dane.ObywatelstwoPWDKarty)+"', '"+
				Convertions.StringToMysqlString(Dane.KrajPWDKarty)+"', '"+
				Convertions.StringToMysqlString(Dane.KrajPWJDKarty)+"', '"+
				Convertions.StringToMysqlString(Dane.KrajBKarty)+"', '"+
				Convertions.StringToMysqlString(Dane.WojewodztwoZamieszkania)+"', '"+
				Convertions.StringToMysqlString(Dane.PowiatZamieszkania)+"', '"+
				Convertions.StringToMysqlString(Dane.GminaZamieszkania)+"', '"+
				Convertions.StringToMysqlString(Dane.UlicaZamieszkania)+"', '"+
				Convertions.StringToMysqlString(Dane.NrDomuZamieszkania)+"', '"+
				Convertions.StringToMysqlString(Dane.NrLokaluZamieszkania)+"', '"+
				Convertions.StringToMysqlString(Dane.MiejscowoscZamieszkania)+"', '"+
				Convertions.StringToMysqlString(Dane.KodPocztowyZamieszkania)+"', '"+
				Convertions.StringToMysqlString(Dane.PocztaZamieszkania)+"', '"+
				Convertions.DateRToM(Dane.DataUrodzeniaNotariusza)+"', '"+
				Convertions.StringToMysqlString(Dane.ImieOjcaNotariusza)+"', '"+
				Convertions.StringToMysqlString(Dane.ImieMatkiNotariusza)+"', '"+
				Convertions.StringToMysqlString(Dane.PeselNotariusza)+"', '"+
				Convertions.StringToMysqlString(Dane.UG01)+"', '"+
				Convertions.StringToMysqlString(Dane.UG02)+"', '"+
				Convertions.StringToMysqlString(Dane.UG03)+"', '"+
				Convertions.StringToMysqlString(Dane.UG04)+"', '"+
				Convertions.StringToMysqlString(Dane.UG05)+"', '"+
				Convertions.StringToMysqlString(Dane.UG06)+
				"')";
		}

		/// <summary>
		/// Zwraca zapytanie sql delete z obiektu
		/// </summary>
		public string DeleteQuery()
		{
			// Builds the query for Dane.IdUslugodawcy. It removes only the uslugodawca row, not
			// the osoba_giif rows.
			return DeleteQuery(Dane.IdUslugodawcy);
		}

		/// <summary>
		/// wykonuje zapisanie danych do bazy
		/// </summary>
		/// <returns>0-update, 1-insert</returns>
		public int Save()
		{
			// Save returns 0 after an update and 1 after an insert. If any statement throws, the
			// exception passes on after finally, and no value is returned.
			int rez=-1;
			BD bd=new BD(RepertoriumConfiguration.IP,RepertoriumConfiguration.Baza,BD.DomyslnyUzytkownik,BD.DomyslneHaslo);
			try
			{
				if(Dane.IdUslugodawcy>0)
				{
					// Both tables are write-locked so that no other session can change them
					// between the update and the rewrite of the contact persons.
					bd.ExNonQuery("LOCK TABLE uslugodawca WRITE, osoba_giif WRITE;");
					bd.ExNonQuery(UpdateQuery());
					// OsobaGiiF1 must not be null here, or a NullReferenceException stops Save. Its
					// DeleteQuery runs before the inserts, so the stored contact persons are
					// rewritten on each save.
					bd.ExNonQuery(Dane.OsobaGiiF1.DeleteQuery());
					bd.ExNonQuery(Dane.OsobaGiiF1.InsertQuery());
					if(Dane.OsobaGiiF2!=null)
					{
						bd.ExNonQuery(Dane.OsobaGiiF2.InsertQuery());
					}
					// A value of 0 tells the caller that an existing record was updated.
					rez=0;
				}
				else
				{
					// The lock is taken before the insert so that the MAX(id_uslugodawcy) read
					// below sees the row this session just inserted.
					bd.ExNonQuery("LOCK TABLE uslugodawca WRITE, osoba_giif WRITE;");
					bd.ExNonQuery(InsertQuery());
					// The new id is taken as the highest id in the table while the lock is held.
					// It is then copied to the contact persons before their queries are built.
					Dane.IdUslugodawcy=(long)bd.ExQueryScalar("SELECT MAX(id_uslugodawcy) FROM uslugodawca;");
					// The contact persons must carry the new id before DeleteQuery and InsertQuery
					// are called, or their rows would link to the wrong record.
					Dane.OsobaGiiF1.IdUslugodawcy=Dane.IdUslugodawcy;
					if(Dane.OsobaGiiF2!=null)
						Dane.OsobaGiiF2.IdUslugodawcy=Dane.IdUslugodawcy;
					// This clears any osoba_giif rows for the new id before inserting, as on the
					// update path.
					bd.ExNonQuery(Dane.OsobaGiiF1.DeleteQuery());
					bd.ExNonQuery(Dane.OsobaGiiF1.InsertQuery());
					if(Dane.OsobaGiiF2!=null)
					{
						bd.ExNonQuery(Dane.OsobaGiiF2.InsertQuery());
					}
					// A value of 1 tells the caller that a new record was inserted and
					// Dane.IdUslugodawcy now holds its id.
					rez=1;
				}
			}
			finally
			{
				// UNLOCK runs in finally so the tables are released after a failed statement as
				// well as after success.
				bd.ExNonQuery("UNLOCK TABLES;");
				bd.Dispose();
			}
			return rez;
		}

		/// <summary>
		/// Wykonuje zapytanie sql delete z obiektu
		/// </summary>
		public int Delete()
		{
			// Uses the same connection settings as Read and Save, and disposes the connection in
			// finally.
			BD bd=new BD(RepertoriumConfiguration.IP,RepertoriumConfiguration.Baza,BD.DomyslnyUzytkownik,BD.DomyslneHaslo);
			try
			{
				// Only the uslugodawca row is deleted. The osoba_giif rows stay, unlike the static
				// Delete(long).
				bd.ExNonQuery(DeleteQuery());
			}
			finally
			{
				bd.Dispose();
			}
			// Returns 1 whenever the statement runs without throwing, whether or not a row
			// matched.
			return 1;
		}

		/// <summary>
		/// Pobiera zapytanie sql delete dla podanego uslugodawcy
		/// </summary>
		public static string DeleteQuery(long idUslugodawcy)
		{
			// Builds a delete by id. An id that matches no row deletes nothing.
			return "DELETE FROM uslugodawca WHERE id_uslugodawcy ='"+idUslugodawcy.ToString()+"';";
		}

		/// <summary>
		/// Usuwa z bazy podanego uslugodawce i jego osoby GIIF
		/// </summary>
		public static void Delete(long idUslugodawcy)
		{
			BD bd=new BD(RepertoriumConfiguration.IP,RepertoriumConfiguration.Baza,BD.DomyslnyUzytkownik,BD.DomyslneHaslo);
			try
			{
				bd.ExNonQuery(DeleteQuery(idUslugodawcy));
				// The contact persons are removed after the main row, by the same id, so no
				// osoba_giif rows are left for that id.
				bd.ExNonQuery("DELETE FROM osoba_giif WHERE id_uslugodawcy="+idUslugodawcy.ToString());
			}
			finally
			{
				bd.Dispose();
			}
		}
	}
}
