/*
 * Holds one office-owner record (general, document-card, residence, special and UG01–UG06 data)
 * and moves it between memory and the Uslugodawca MySQL table. The parameterless Create reads the
 * first row, or falls back to the defaults of the parameterless constructor when the table is
 * empty; Create(long) reads one row by id and throws if none matches; both map columns through
 * Create(MySQLDataReader) into the full constructor. Save does not touch the database: it returns
 * a Queries object holding an INSERT when id is 0 and an UPDATE otherwise, and the caller runs it.
 * Column names in Save, both SELECTs and Create(reader) must stay aligned.
 */
using MySQLDriverCS;
using System;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
	/// <summary>
	/// Klasa reprezentuje właściciela biura.
	/// </summary>
	public sealed class Uslugodawca
	{
		#region Deklaracje pól
		#region Dane ogólne
		/// <summary>
		/// Only the constructors set id, and no setter exists, so 0 keeps meaning "not yet stored"
		/// for the whole life of an object and makes Save choose INSERT. After an INSERT runs, this
		/// object still holds 0; reload it with Create to get the id the database assigned, or a
		/// second Save will insert another row.
		/// </summary>
		private long id;
		private string imie;
		private string nazwisko;
		private string nazwa;
		private string ulica;
		private string numerDomu;
		private string numerLokalu;
		private string kodPocztowy;
		/// <summary>
		/// Public field with no property, unlike its neighbours; Save writes it to the poczta
		/// column and Create(reader) fills it from that column.
		/// </summary>
		public string poczta;
		private string miejscowosc;
		private string gmina;
		private string powiat;
		private string wojewodztwo;
		private string kraj;
		/// <summary>
		/// Stored in its own adres column and never built from ulica, numerDomu or the other
		/// address parts, so changing those parts does not update it.
		/// </summary>
		private string adres;
		private string email;
		private string telefon;
		private string nip;
		private string regon;
		private string numerKonta;
		private string numerJednostki;
		private string oznaczenieIO;
		private string sciezkaZapisu;
		private string sciezkaAplikacji;
		/// <summary>
		/// Set to RA/ by the parameterless constructor; like every other string, it is stored and
		/// read back as given.
		/// </summary>
		private string przedrostekNumeruDokumentu;
		#endregion

		#region Dane na karcie dokumentu
		/// <summary>
		/// Card fields map to the *_karty columns; the parameterless constructor fills the country
		/// ones with PL and jednostkaKarty with PLN.
		/// </summary>
		private string miejscowoscKarty;
		private string jednostkaKarty;
		private string obywatelstwoPWDKarty;
		private string krajPWDKarty;
		private string krajPWJDKarty;
		private string krajBKarty;
		#endregion

		#region Miejsce zamieszkania
		/// <summary>
		/// Residence address is kept apart from the general address above and saved to the
		/// *_zamieszkania columns.
		/// </summary>
		private string wojewodztwoZamieszkania;
		private string powiatZamieszkania;
		private string gminaZamieszkania;
		private string ulicaZamieszkania;
		private string nrDomuZamieszkania;
		private string nrLokaluZamieszkania;
		private string miejscowoscZamieszkania;
		private string kodPocztowyZamieszkania;
		private string pocztaZamieszkania;
		#endregion

		#region Szczególne sprawy
		/// <summary>
		/// Save writes it as yyyy-MM-dd, and Create(reader) parses it back through
		/// Convertions.DateMToR, so both formats must agree.
		/// </summary>
		public DateTime dataUrodzeniaNotariusza;
		public string imieOjcaNotariusza;
		public string imieMatkiNotariusza;
		public string peselNotariusza;
		#endregion

		#region Ustawienia datowników
		/// <summary>
		/// Public strings saved to columns ug01 to ug06; the parameterless constructor gives them
		/// fixed default texts.
		/// </summary>
		public string UG01;
		public string UG02;
		public string UG03;
		public string UG04;
		public string UG05;
		public string UG06;
		#endregion
		#endregion

		#region Właściwości
		/// <summary>
		/// Read-only because the id comes only from a constructor, normally through Create(reader)
		/// with the database value.
		/// </summary>
		public long IdUslugodawcy
		{
			get
			{
				return id;
			}			
		}
	
		/// <summary>
		/// This and the following properties wrap their fields with no checks, so any value, null
		/// included, is passed unchanged to Save.
		/// </summary>
		public string Imie
		{
			get
			{
				return imie;
			}
			set
			{
				imie = value;
			}
		}


		public string Nazwisko
		{
			get
			{
				return nazwisko;
			}
			set
			{
				nazwisko = value;
			}
		}


		public string Nazwa
		{
			get
			{
				return nazwa;
			}
			set
			{
				nazwa = value;
			}
		}

		public string NazwaId
		{
			get
			{
				// Prefers the person's name over the business name: with imie "X" and nazwisko "Y"
				// it returns "X Y", but if either is empty, for example imie "X" and nazwisko "",
				// it returns nazwa. A null imie or nazwisko makes the Length check throw
				// NullReferenceException.
				return (imie.Length > 0 && nazwisko.Length > 0) ? imie + " " + nazwisko : nazwa;
			}
		}

		public string Ulica
		{
			get
			{
				return ulica;
			}
			set
			{
				ulica = value;
			}
		}


		public string NumerDomu
		{
			get
			{
				return numerDomu;
			}
			set
			{
				numerDomu = value;
			}
		}

	
		public string NumerLokalu
		{
			get
			{
				return numerLokalu;
			}
			set
			{
				numerLokalu = value;
			}
		}

	
		public string KodPocztowy
		{
			get
			{
				return kodPocztowy;
			}
			set
			{
				kodPocztowy = value;
			}
		}

		
		public string Miejscowosc
		{
			get
			{
				return miejscowosc;
			}
			set
			{
				miejscowosc = value;
			}
		}

	
		public string Gmina
		{
			get
			{
				return gmina;
			}
			set
			{
				gmina = value;
			}
		}


		public string Powiat
		{
			get
			{
				return powiat;
			}
			set
			{
				powiat = value;
			}
		}

	
		public string Wojewodztwo
		{
			get
			{
				return wojewodztwo;
			}
			set
			{
				wojewodztwo = value;
			}
		}


		public string Kraj
		{
			get
			{
				return kraj;
			}
			set
			{
				kraj = value;
			}
		}

	
		public string Adres
		{
			get
			{
				return adres;
			}
			set
			{
				adres = value;
			}
		}


		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				email = value;
			}
		}


		public string Telefon
		{
			get
			{
				return telefon;
			}
			set
			{
				telefon = value;
			}
		}


		public string NIP
		{
			get
			{
				return nip;
			}
			set
			{
				nip = value;
			}
		}


		public string Regon
		{
			get
			{
				return regon;
			}
			set
			{
				regon = value;
			}
		}


		public string NumerKonta
		{
			get
			{
				return numerKonta;
			}
			set
			{
				numerKonta = value;
			}
		}


		public string NumerJednostki
		{
			get
			{
				return numerJednostki;
			}
			set
			{
				numerJednostki = value;
			}
		}


		public string OznaczenieIO
		{
			get
			{
				return oznaczenieIO;
			}
			set
			{
				oznaczenieIO = value;
			}
		}


		public string SciezkaZapisu
		{
			get
			{
				return sciezkaZapisu;
			}
			set
			{
				sciezkaZapisu = value;
			}
		}


		public string SciezkaAplikacji
		{
			get
			{
				return sciezkaAplikacji;
			}
			set
			{
				sciezkaAplikacji = value;
			}
		}


		public string PrzedrostekNumeruDokumentu
		{
			get
			{
				return przedrostekNumeruDokumentu;
			}
			set
			{
				przedrostekNumeruDokumentu = value;
			}
		}


		public string MiejscowoscKarty
		{
			get
			{
				return miejscowoscKarty;
			}
			set
			{
				miejscowoscKarty = value;
			}
		}


		public string JednostkaKarty
		{
			get
			{
				return jednostkaKarty;
			}
			set
			{
				jednostkaKarty = value;
			}
		}


		public string ObywatelstwoPWDKarty
		{
			get
			{
				return obywatelstwoPWDKarty;
			}
			set
			{
				obywatelstwoPWDKarty = value;
			}
		}


		public string KrajPWDKarty
		{
			get
			{
				return krajPWDKarty;
			}
			set
			{
				krajPWDKarty = value;
			}
		}


		public string KrajPWJDKarty
		{
			get
			{
				return krajPWJDKarty;
			}
			set
			{
				krajPWJDKarty = value;
			}
		}


		public string KrajBKarty
		{
			get
			{
				return krajBKarty;
			}
			set
			{
				krajBKarty = value;
			}
		}


		public string WojewodztwoZamieszkania
		{
			get
			{
				return wojewodztwoZamieszkania;
			}
			set
			{
				wojewodztwoZamieszkania = value;
			}
		}


		public string PowiatZamieszkania
		{
			get
			{
				return powiatZamieszkania;
			}
			set
			{
				powiatZamieszkania = value;
			}
		}


		public string GminaZamieszkania
		{
			get
			{
				return gminaZamieszkania;
			}
			set
			{
				gminaZamieszkania = value;
			}
		}


		public string UlicaZamieszkania
		{
			get
			{
				return ulicaZamieszkania;
			}
			set
			{
				ulicaZamieszkania = value;
			}
		}


		public string NrDomuZamieszkania
		{
			get
			{
				return nrDomuZamieszkania;
			}
			set
			{
				nrDomuZamieszkania = value;
			}
		}


		public string NrLokaluZamieszkania
		{
			get
			{
				return nrLokaluZamieszkania;
			}
			set
			{
				nrLokaluZamieszkania = value;
			}
		}


		public string MiejscowoscZamieszkania
		{
			get
			{
				return miejscowoscZamieszkania;
			}
			set
			{
				miejscowoscZamieszkania = value;
			}
		}


		public string KodPocztowyZamieszkania
		{
			get
			{
				return kodPocztowyZamieszkania;
			}
			set
			{
				kodPocztowyZamieszkania = value;
			}
		}


		public string PocztaZamieszkania
		{
			get
			{
				return pocztaZamieszkania;
			}
			set
			{
				pocztaZamieszkania = value;
			}
		}
		#endregion

		/// <summary>
		/// Chains to the full constructor with id 0 and mostly empty strings, so Save on the result
		/// builds an INSERT. It also supplies the starting values for country, unit number, IO
		/// marking, save and application paths, document prefix, card fields, birth date and UG
		/// texts. Arguments are positional, so the order must follow the parameter list exactly.
		/// </summary>
		public Uslugodawca() : this (0, "", "", "", "", "", "" ,"", "", "", "", "", "", "Polska", "", "", "", "", "", "", "00000000", "00000", "C:\\xml\\", "C:\\Program Files\\Unizeto\\Auctor IC\\uniForm.exe", "RA/", "", "PLN", "PL", "PL", "PL", "PL", "", "", "", "", "", "", "", "", "", DateTime.Parse("1930-01-01"), "", "", "", "dnia", "Urząd", "Nr karty kontrolnej 1", "INFORMACJA", "o należnościach wpłaconych przez płatnika z tytułu opłaty skarbowej", "Oświadczam, że powyższa kwota zgodna jest z kwotą wkazaną w prowadzonym rejestrze")
		{
		}

		/// <summary>
		/// Assigns every parameter to its field with no validation; tel goes to telefon.
		/// Create(reader), the copy constructor and the parameterless constructor all depend on
		/// this parameter order, so adding or moving a parameter means changing all three.
		/// </summary>
		public Uslugodawca(long id, string imie, string nazwisko, string nazwa, string ulica, string numerDomu, string numerLokalu, string kodPocztowy, string poczta, string miejscowosc, string gmina, string powiat, string wojewodztwo,
		string kraj, string adres, string email, string tel, string nip, string regon, string numerKonta, string numerJednostki, string oznaczenieIO, string sciezkaZapisu, string sciezkaAplikacji, string przedrostekNumeruDokumentu, string miejscowoscKarty, string jednostkaKarty, string obywatelstwoPWDKarty, string krajPWDKarty, string krajPWJDKarty,
		string krajBKarty, string wojewodztwoZamieszkania, string powiatZamieszkania, string gminaZamieszkania, string ulicaZamieszkania, string nrDomuZamieszkania, string nrLokaluZamieszkania, string miejscowoscZamieszkania, string kodPocztowyZamieszkania, string pocztaZamieszkania, DateTime dataUrodzeniaNotariusza, string imieOjcaNotariusza, string imieMatkiNotariusza, string peselNotariusza,
		string UG01, string UG02, string UG03, string UG04, string UG05,string UG06)
		{
			this.id = id;
			this.imie = imie;
			this.nazwisko = nazwisko;
			this.nazwa = nazwa;
			this.ulica = ulica;
			this.numerDomu = numerDomu;
			this.numerLokalu = numerLokalu;
			this.kodPocztowy = kodPocztowy;
			this.poczta = poczta;
			this.miejscowosc = miejscowosc;
			this.gmina = gmina;
			this.powiat = powiat;
			this.wojewodztwo = wojewodztwo;
			this.kraj = kraj;
			this.adres = adres;
			this.email = email;
			this.telefon = tel;
			this.nip = nip;
			this.regon = regon;
			this.numerKonta = numerKonta;
			this.numerJednostki = numerJednostki;
			this.oznaczenieIO = oznaczenieIO;
			this.sciezkaZapisu = sciezkaZapisu;
			this.sciezkaAplikacji = sciezkaAplikacji;
			this.przedrostekNumeruDokumentu = przedrostekNumeruDokumentu;
			this.miejscowoscKarty = miejscowoscKarty;
			this.jednostkaKarty = jednostkaKarty;
			this.obywatelstwoPWDKarty = obywatelstwoPWDKarty;
			this.krajPWDKarty = krajPWDKarty;
			this.krajPWJDKarty = krajPWJDKarty;
			this.krajBKarty = krajBKarty;
			this.wojewodztwoZamieszkania = wojewodztwoZamieszkania;
			this.powiatZamieszkania = powiatZamieszkania;
			this.gminaZamieszkania = gminaZamieszkania;
			this.ulicaZamieszkania = ulicaZamieszkania;
			this.nrDomuZamieszkania = nrDomuZamieszkania;
			this.nrLokaluZamieszkania = nrLokaluZamieszkania;
			this.miejscowoscZamieszkania = miejscowoscZamieszkania;
			this.kodPocztowyZamieszkania = kodPocztowyZamieszkania;
			this.pocztaZamieszkania = pocztaZamieszkania;
			this.dataUrodzeniaNotariusza = dataUrodzeniaNotariusza;
			this.imieOjcaNotariusza = imieOjcaNotariusza;
			this.imieMatkiNotariusza = imieMatkiNotariusza;
			this.peselNotariusza = peselNotariusza;
			this.UG01 = UG01;
			this.UG02 = UG02;
			this.UG03 = UG03;
			this.UG04 = UG04;
			this.UG05 = UG05;
			this.UG06 = UG06;			
		}

		/// <summary>
		/// Copies another instance field by field through the full constructor. Strings and
		/// DateTime need no deep copy, so changing the copy never affects the source. A null
		/// argument throws NullReferenceException before any field is set.
		/// </summary>
		public Uslugodawca(Uslugodawca uslugodawca) : this (uslugodawca.id, uslugodawca.imie, uslugodawca.nazwisko, uslugodawca.nazwa, uslugodawca.ulica, uslugodawca.numerDomu, uslugodawca.numerLokalu, uslugodawca.kodPocztowy, uslugodawca.poczta, uslugodawca.miejscowosc, uslugodawca.gmina, uslugodawca.powiat, uslugodawca.wojewodztwo,
		uslugodawca.kraj, uslugodawca.adres, uslugodawca.email, uslugodawca.telefon, uslugodawca.nip, uslugodawca.regon, uslugodawca.numerKonta, uslugodawca.numerJednostki, uslugodawca.oznaczenieIO, uslugodawca.sciezkaZapisu, uslugodawca.sciezkaAplikacji, uslugodawca.przedrostekNumeruDokumentu, uslugodawca.miejscowoscKarty, uslugodawca.jednostkaKarty, uslugodawca.obywatelstwoPWDKarty, uslugodawca.KrajPWDKarty, uslugodawca.krajPWJDKarty,
		uslugodawca.krajBKarty, uslugodawca.wojewodztwoZamieszkania, uslugodawca.powiatZamieszkania, uslugodawca.gminaZamieszkania, uslugodawca.ulicaZamieszkania, uslugodawca.nrDomuZamieszkania, uslugodawca.nrLokaluZamieszkania, uslugodawca.miejscowoscZamieszkania, uslugodawca.kodPocztowyZamieszkania, uslugodawca.pocztaZamieszkania, uslugodawca.dataUrodzeniaNotariusza, uslugodawca.imieOjcaNotariusza, uslugodawca.imieMatkiNotariusza, uslugodawca.peselNotariusza,
		uslugodawca.UG01, uslugodawca.UG02, uslugodawca.UG03, uslugodawca.UG04, uslugodawca.UG05,uslugodawca.UG06)
		{
		}

		/// <summary>
		/// Prepares a value for a single-quoted SQL literal by doubling backslashes and then
		/// putting a backslash before each quote, so a'b\c becomes a\'b\\c. The order matters:
		/// escaping quotes first would leave the backslash added before the quote to be doubled
		/// too, which would end the literal early. Null is returned as null, and C# concatenation
		/// then turns it into '' in the query.
		/// </summary>
		private static string Escape(string value)
		{
			if (value == null)
			{
				return value;
			}
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Builds the SQL but does not run it; the Queries object goes back to the caller. The id
		/// decides the branch, so an object loaded from the database updates its own row.
		/// </summary>
		public Queries Save()
		{
			if (id == 0)
			{
				// The VALUES list is positional, with no column names: the leading '' fills the
				// first column and each later value must match the table's column order. Email and
				// telefon go through Convertions.StringToMysqlString rather than Escape. The date
				// is written with the yyyy-MM-dd format.
				return new Queries("INSERT INTO Uslugodawca VALUES ('',"
				+ "'" + Escape(imie) + "',"
				+ "'" + Escape(nazwisko) + "',"
				+ "'" + Escape(nazwa) + "',"
				+ "'" + Escape(ulica) + "',"
				+ "'" + Escape(numerDomu) + "',"
				+ "'" + Escape(numerLokalu) + "',"
				+ "'" + Escape(kodPocztowy) + "',"
				+ "'" + Escape(poczta) + "',"
				+ "'" + Escape(miejscowosc) + "',"
				+ "'" + Escape(gmina) + "',"
				+ "'" + Escape(powiat) + "',"
				+ "'" + Escape(wojewodztwo) + "',"
				+ "'" + Escape(kraj) + "',"
				+ "'" + Escape(adres) + "',"
				+ "'" + Convertions.StringToMysqlString(email) + "',"
				+ "'" + Convertions.StringToMysqlString(telefon) + "',"
				+ "'" + Escape(nip) + "',"
				+ "'" + Escape(regon) + "',"
				+ "'" + Escape(numerKonta) + "',"
				+ "'" + Escape(numerJednostki) + "',"
				+ "'" + Escape(oznaczenieIO) + "',"
				+ "'" + Escape(sciezkaZapisu) + "',"
				+ "'" + Escape(sciezkaAplikacji) + "',"
				+ "'" + Escape(przedrostekNumeruDokumentu) + "',"
				+ "'" + Escape(miejscowoscKarty) + "',"
				+ "'" + Escape(jednostkaKarty) + "',"
				+ "'" + Escape(obywatelstwoPWDKarty) + "',"
				+ "'" + Escape(krajPWDKarty) + "',"
				+ "'" + Escape(krajPWJDKarty) + "',"
				+ "'" + Escape(krajBKarty) + "',"
				+ "'" + Escape(wojewodztwoZamieszkania) + "',"
				+ "'" + Escape(powiatZamieszkania) + "',"
				+ "'" + Escape(gminaZamieszkania) + "',"
				+ "'" + Escape(ulicaZamieszkania) + "',"
				+ "'" + Escape(nrDomuZamieszkania) + "',"
				+ "'" + Escape(nrLokaluZamieszkania) + "',"
				+ "'" + Escape(miejscowoscZamieszkania) + "',"
				+ "'" + Escape(kodPocztowyZamieszkania) + "',"
				+ "'" + Escape(pocztaZamieszkania) + "',"
				+ "'" + dataUrodzeniaNotariusza.ToString("yyyy-MM-dd") + "',"
				+ "'" + Escape(imieOjcaNotariusza) + "',"
				+ "'" + Escape(imieMatkiNotariusza) + "',"
				+ "'" + Escape(peselNotariusza) + "',"
				+ "'" + Escape(UG01) + "',"
				+ "'" + Escape(UG02) + "',"
				+ "'" + Escape(UG03) + "',"
				+ "'" + Escape(UG04) + "',"
				+ "'" + Escape(UG05) + "',"
				+ "'" + Escape(UG06) + "')");
			}
			else
			{
				// Names each column, so order does not matter here, but each name must match the
				// table and the SELECT lists below. The WHERE clause puts the numeric id in
				// quotes. Every column is rewritten on each update, including ones that have not
				// changed.
				return new Queries("UPDATE Uslugodawca SET "
				+ "imie='" + Escape(imie) + "',"
				+ "nazwisko='" + Escape(nazwisko) + "',"
				+ "nazwa='" + Escape(nazwa) + "',"
				+ "ulica='" + Escape(ulica) + "',"
				+ "numer_domu='" + Escape(numerDomu) + "',"
				+ "numer_lokalu='" + Escape(numerLokalu) + "',"
				+ "kod_pocztowy='" + Escape(kodPocztowy) + "',"
				+ "poczta='" + Escape(poczta) + "',"
				+ "miejscowosc='" + Escape(miejscowosc) + "',"
				+ "gmina='" + Escape(gmina) + "',"
				+ "powiat='" + Escape(powiat) + "',"
				+ "wojewodztwo='" + Escape(wojewodztwo) + "',"
				+ "kraj='" + Escape(kraj) + "',"
				+ "adres='" + Escape(adres) + "',"
				+ "mail='" + Escape(email) + "',"
				+ "tel='" + Escape(telefon) + "',"
				+ "nip='" + Escape(nip) + "',"
				+ "regon='" + Escape(regon) + "',"
				+ "numer_konta='" + Escape(numerKonta) + "',"
				+ "numer_jednostki_organizacyjnej='" + Escape(numerJednostki) + "',"
				+ "oznaczenie_instytucji_obowiazanej='" + Escape(oznaczenieIO) + "',"
				+ "sciezka_do_zapisu='" + Escape(sciezkaZapisu) + "',"
				+ "sciezka_do_aplikacji='" + Escape(sciezkaAplikacji) + "',"
				+ "przedrostek_numeru_dokumentu='" + Escape(przedrostekNumeruDokumentu) + "',"
				+ "miejscowosc_karty='" + Escape(miejscowoscKarty) + "',"
				+ "jednostka_karty='" + Escape(jednostkaKarty) + "',"
				+ "obywatelstwo_pwd_karty='" + Escape(obywatelstwoPWDKarty) + "',"
				+ "kraj_pwd_karty='" + Escape(krajPWDKarty) + "',"
				+ "kraj_pwjd_karty='" + Escape(krajPWJDKarty) + "',"
				+ "kraj_b_karty='" + Escape(krajBKarty) + "',"
				+ "wojewodztwo_zamieszkania='" + Escape(wojewodztwoZamieszkania) + "',"
				+ "powiat_zamieszkania='" + Escape(powiatZamieszkania) + "',"
				+ "gmina_zamieszkania='" + Escape(gminaZamieszkania) + "',"
				+ "ulica_zamieszkania='" + Escape(ulicaZamieszkania) + "',"
				+ "nr_domu_zamieszkania='" + Escape(nrDomuZamieszkania) + "',"
				+ "nr_lokalu_zamieszkania='" + Escape(nrLokaluZamieszkania) + "',"
				+ "miejscowosc_zamieszkania='" + Escape(miejscowoscZamieszkania) + "',"
				+ "kod_pocztowy_zamieszkania='" + Escape(kodPocztowyZamieszkania) + "',"
				+ "poczta_zamieszkania='" + Escape(pocztaZamieszkania) + "',"
				+ "data_urodzenia_notariusza='" + dataUrodzeniaNotariusza.ToString("yyyy-MM-dd") + "',"
				+ "imie_ojca_notariusza='" + Escape(imieOjcaNotariusza) + "',"
				+ "imie_matki_notariusza='" + Escape(imieMatkiNotariusza) + "',"
				+ "pesel_notariusza='" + Escape(peselNotariusza) + "',"
				+ "ug01='" + Escape(UG01) + "',"
				+ "ug02='" + Escape(UG02) + "',"
				+ "ug03='" + Escape(UG03) + "',"
				+ "ug04='" + Escape(UG04) + "',"
				+ "ug05='" + Escape(UG05) + "',"
				+ "ug06='" + Escape(UG06) + "'"
				+ " WHERE id_uslugodawcy='" + id + "'");
			}
		}

		/// <summary>
		/// Maps one row from the reader, which the caller has already advanced with Read, to the
		/// full constructor. Each column goes through ToString, the id is parsed with
		/// Convert.ToInt64 and throws FormatException if it is not an integer, and the birth date
		/// goes through Convertions.DateMToR. Columns mail and tel fill email and telefon. A
		/// missing column name makes the reader indexer fail, so the SELECT lists must include
		/// every name used here.
		/// </summary>
		public static Uslugodawca Create(MySQLDataReader reader)
		{
			return new Uslugodawca(Convert.ToInt64(reader["id_uslugodawcy"].ToString()), reader["imie"].ToString(), reader["nazwisko"].ToString(), reader["nazwa"].ToString(), reader["ulica"].ToString(), reader["numer_domu"].ToString(), reader["numer_lokalu"].ToString(), reader["kod_pocztowy"].ToString(), reader["poczta"].ToString(), reader["miejscowosc"].ToString(), reader["gmina"].ToString(), reader["powiat"].ToString(), reader["wojewodztwo"].ToString(),
			reader["kraj"].ToString(), reader["adres"].ToString(), reader["mail"].ToString(), reader["tel"].ToString(), reader["nip"].ToString(), reader["regon"].ToString(), reader["numer_konta"].ToString(), reader["numer_jednostki_organizacyjnej"].ToString(), reader["oznaczenie_instytucji_obowiazanej"].ToString(), reader["sciezka_do_zapisu"].ToString(), reader["sciezka_do_aplikacji"].ToString(), reader["przedrostek_numeru_dokumentu"].ToString(), reader["miejscowosc_karty"].ToString(), reader["jednostka_karty"].ToString(), reader["obywatelstwo_pwd_karty"].ToString(), reader["kraj_pwd_karty"].ToString(), reader["kraj_pwjd_karty"].ToString(),
			reader["kraj_b_karty"].ToString(), reader["wojewodztwo_zamieszkania"].ToString(), reader["powiat_zamieszkania"].ToString(), reader["gmina_zamieszkania"].ToString(), reader["ulica_zamieszkania"].ToString(), reader["nr_domu_zamieszkania"].ToString(), reader["nr_lokalu_zamieszkania"].ToString(), reader["miejscowosc_zamieszkania"].ToString(), reader["kod_pocztowy_zamieszkania"].ToString(), reader["poczta_zamieszkania"].ToString(), Convertions.DateMToR(reader["data_urodzenia_notariusza"].ToString()), reader["imie_ojca_notariusza"].ToString(), reader["imie_matki_notariusza"].ToString(), reader["pesel_notariusza"].ToString(),
			reader["ug01"].ToString(), reader["ug02"].ToString(), reader["ug03"].ToString(), reader["ug04"].ToString(), reader["ug05"].ToString(), reader["ug06"].ToString());
		}

		/// <summary>
		/// Loads the single owner record used by the application.
		/// </summary>
		public static Uslugodawca Create()
		{
			MySQLDataReader reader = null;
			try
			{
				// LIMIT 0,1 with no ORDER BY returns only one row, and which row that is depends
				// on the database when the table holds several.
				reader = DataBaseEx.Query("SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania" +
					", data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06 FROM Uslugodawca LIMIT 0,1");

				// An empty table is not an error: it gives a default object with id 0, so saving
				// that object inserts the first row.
				if (reader.Read())
				{
					return Create(reader);
				}
				else
				{
					return new Uslugodawca();
				}
			}
			catch (Exception exc)
			{
				// Passes any query or mapping error on to the caller; the finally block still runs
				// first.
				throw exc;
			}
			finally
			{
				// Runs on every exit, including the return from inside the try block, so the
				// reader is closed whether a row was found, none was found or something threw. It
				// is null only if DataBaseEx.Query itself failed.
				if (reader != null)
					reader.Close();
			}
		}

		/// <summary>
		/// Unlike the parameterless Create, a missing row is an error here, not a reason to return
		/// defaults.
		/// </summary>
		public static Uslugodawca Create(long id)
		{
			MySQLDataReader reader = null;
			try
			{
				// The long id is put straight into the query text in quotes; the column list must
				// match what Create(reader) reads.
				reader = DataBaseEx.Query("SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania" +
					", data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06 FROM Uslugodawca WHERE id_uslugodawcy='" + id + "'");

				if (reader.Read())
				{
					return Create(reader);
				}
				else
				{
					// Thrown inside the try block, so the catch below rethrows it and the finally
					// block closes the reader before it reaches the caller.
					throw new ApplicationException("Nie odnaleziono usługodawcy o id_uslugodawcy=" + id);
				}
			}
			catch (Exception exc)
			{
				throw exc;
			}
			finally
			{
				// Same cleanup as in the parameterless Create: the reader is closed on success, on
				// a missing row and on any exception.
				if (reader != null)
					reader.Close();
			}
		}
	}
}
