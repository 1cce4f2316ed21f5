/*
 * Holds a service provider's data in two layers. A light base class carries the id, first name,
 * surname, name, type and active flag. A sealed derived class adds address, contact, tax,
 * transaction-card, residence, notary and register text fields. Both are plain property bags over
 * fields with no validation. The only computed member is the display name, which uses first name
 * plus surname when both are non-empty and falls back to the name otherwise. Each constructor
 * gives every string field it sets a non-null value, which that display logic relies on.
 */
using System;

using FENLETEC.Classes.BasicData.Bazowe;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Typ klasy danych, niosącej informacje o usługodawcach.
	/// </summary>
	public class UslugodawcaDaneLite : DaneBase
	{
		/// <summary>
		/// Internal rather than private, so the derived class assigns these directly in its own
		/// constructor without going through the setters.
		/// </summary>
		internal long		idUslugodawcy;
		internal string		imie;
		internal string		nazwisko;
		internal int		typ;
		internal bool		aktywny;
		internal string		nazwa;

		/// <summary>
		/// Id uslugodawcy w bazie danych bazowych.
		/// </summary>
		public long IdUslugodawcy
		{
			get
			{
				return idUslugodawcy;
			}
			set
			{
				idUslugodawcy = value;
			}
		}
		/// <summary>
		/// Imię uslugodawcy.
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
		/// <summary>
		/// Nazwisko uslugodawcy.
		/// </summary>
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

		/// <summary>
		/// Nazwa usługodawcy
		/// </summary>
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

		/// <summary>
		/// Typ podmiotu
		/// </summary>
		public int Typ
		{
			get
			{
				return typ;
			}
			set
			{
				typ = value;
			}
		}
		/// <summary>
		/// Czy aktywny.
		/// </summary>
		public bool Aktywny
		{
			get
			{
				return aktywny;
			}
			set
			{
				aktywny = value;
			}
		}
		/// <summary>
		/// Zwraca imię i nazwisko uslugodawcy albo jego nazwę.
		/// </summary>
		public string NazwaId
		{
			// Reads Length on both strings, so imie and nazwisko must not be null. The
			// constructors start them as empty strings, but assigning null through Imie or
			// Nazwisko makes this getter throw.
			get
			{
				// Both parts must be non-empty. Imie "A" with nazwisko "B" gives "A B", while imie
				// "A" with an empty nazwisko returns nazwa and drops the first name.
				if ((imie.Length > 0) && (nazwisko.Length > 0))
					return imie + " " + nazwisko;
				else
					return nazwa;
			}
		}
		/// <summary>
		/// Returns the same text as NazwaId, so formatting this object as a string shows either the
		/// full personal name or the entity name.
		/// </summary>
		public override string ToString()
		{
			return NazwaId;
		}
		/// <summary>
		/// Starts the id and type at zero, marks the provider active and empties the three name
		/// strings, so NazwaId can be read straight after construction.
		/// </summary>
		public UslugodawcaDaneLite()
		{
			idUslugodawcy = 0;
			imie = "";
			nazwisko = "";
			Nazwa = "";
			this.typ = 0;
			aktywny = true;
		}
	}
	


	/// <summary>
	/// Extends the light record with the full detail set; being sealed, it is the last level of
	/// this hierarchy.
	/// </summary>
	public sealed class UslugodawcaDane : UslugodawcaDaneLite
	{
		private string ulica;
		private string numerDomu;
		private string numerLokalu;
		private string kodPocztowy;
		private string poczta;
		private string miejscowosc;
		private string gmina;
		private string powiat;
		private string wojewodztwo;
		private string kraj;
		private string adres;

		private string email;
		private string telefon;
		/// <summary>
		/// Exposed as a public field rather than a property; the constructor gives it a fixed
		/// default, so it never holds DateTime's default value after construction.
		/// </summary>
		public DateTime DataUrodzeniaNotariusza;
		private string nip;
        private string regon;
		private string numerKonta;
		private string numerJednostki;
		private string oznaczenieIO;
		private string sciezkaZapisu;
		private string sciezkaAplikacji;
		private string przedrostekNumeruDokumentu;
		private string miejscowoscKarty;
		private string jednostkaKarty;
		private string obywatelstwoPWDKarty;
		private string krajPWDKarty;
		private string krajPWJDKarty;
		private string krajBKarty;
		private string wojewodztwoZamieszkania;
		private string powiatZamieszkania;
		private string gminaZamieszkania;
		private string ulicaZamieszkania;
		private string nrDomuZamieszkania;
		private string nrLokaluZamieszkania;
		private string miejscowoscZamieszkania;
		private string kodPocztowyZamieszkania;
		private string pocztaZamieszkania;
		private DateTime dataUrodzeniaNotariusza;
		private string imieOjcaNotariusza;
		private string imieMatkiNotariusza;
		private string peselNotariusza;

        //OsobaGIIF

        public OsobaGIIF OsobaGiiF1;
        /// <summary>
        /// The constructor creates neither OsobaGIIF reference, so both stay null until a caller
        /// assigns them.
        /// </summary>
        public OsobaGIIF OsobaGiiF2;

		#region Register
		// Fields
		private string uG01;
		private string uG02;
		private string uG03;
		private string uG04;
		private string uG05;
		private string uG06;
		#endregion

		#region Properties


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
		public string Poczta
		{
			get
			{
				return poczta;
			}
			set
			{
				poczta = value;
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
		public string Nip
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
		#region Karty Transakcji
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
		#endregion Karty Transakcji
		#region Notariusz
		public string ImieOjcaNotariusza
		{
			get
			{
				return imieOjcaNotariusza;
			}
			set
			{
				imieOjcaNotariusza = value;
			}
		}
		public string ImieMatkiNotariusza
		{
			get
			{
				return imieMatkiNotariusza;
			}
			set
			{
				imieMatkiNotariusza = value;
			}
		}
		public string PeselNotariusza
		{
			get
			{
				return peselNotariusza;
			}
			set
			{
				peselNotariusza = value;
			}
		}
		#endregion Notariusz
		#region Register
		/// <summary>
		/// UG01 to UG06 are plain accessors over six text fields. The constructor seeds them with
		/// fixed Polish phrases, and a caller may overwrite any of them.
		/// </summary>
		public string UG01
		{
			get
			{
				return uG01;
			}
			set
			{
				uG01 = value;
			}
		}
		public string UG02
		{
			get
			{
				return uG02;
			}
			set
			{
				uG02 = value;
			}
		}
		public string UG03
		{
			get
			{
				return uG03;
			}
			set
			{
				uG03 = value;
			}
		}
		public string UG04
		{
			get
			{
				return uG04;
			}
			set
			{
				uG04 = value;
			}
		}
		public string UG05
		{
			get
			{
				return uG05;
			}
			set
			{
				uG05 = value;
			}
		}
		public string UG06
		{
			get
			{
				return uG06;
			}
			set
			{
				uG06 = value;
			}
		}

		#endregion Register
		#endregion Properties
		/// <summary>
		/// The base constructor runs first and sets the shared fields. This body then assigns every
		/// field of both classes, so after construction every string it lists is non-null and
		/// NazwaId works.
		/// </summary>
		public UslugodawcaDane()
		{
			idUslugodawcy = 0;
			imie = "";
			nazwisko = "";
			nazwa = "";
			this.typ = 0;
			aktywny = true;
			ulica = "";
			numerDomu = "";
			numerLokalu = "";
			kodPocztowy = "";
			poczta = "";
			miejscowosc = "";
			gmina = "";
			powiat = "";
			wojewodztwo = "";
			// Country defaults to the full name "Polska", whereas the card citizenship and country
			// fields below default to the two-letter code "PL". Code reading these must expect
			// both forms.
			kraj = "Polska";
			adres = "";
			email = "";
			telefon = "";
			nip = "";
            regon = "";
			numerKonta = "";
			// Card unit number and IO marker start as zero-filled strings of eight and five
			// characters, so they already have that width before real values are entered.
			numerJednostki = "00000000";
			oznaczenieIO = "00000";
			// Default output directory and program path are absolute Windows paths in verbatim
			// strings; the trailing backslash on the directory lets a file name be appended
			// directly.
			sciezkaZapisu = @"C:\xml\";
			sciezkaAplikacji = @"C:\Program Files\Unizeto\Auctor IC\uniForm.exe";
			// Document number prefix "RA/" and card currency "PLN" are only starting values; the
			// fields are plain strings and any text may replace them.
			przedrostekNumeruDokumentu = "RA/";
			miejscowoscKarty = "";
			jednostkaKarty = "PLN";
			obywatelstwoPWDKarty = "PL";
			krajPWDKarty = "PL";
			krajPWJDKarty = "PL";
			krajBKarty = "PL";
			wojewodztwoZamieszkania = "";
			powiatZamieszkania = "";
			gminaZamieszkania = "";
			ulicaZamieszkania = "";
			nrDomuZamieszkania = "";
			nrLokaluZamieszkania = "";
			miejscowoscZamieszkania = "";
			kodPocztowyZamieszkania = "";
			pocztaZamieszkania = "";
			DataUrodzeniaNotariusza = new DateTime(1900, 1, 1);
			imieOjcaNotariusza = "";
			imieMatkiNotariusza = "";
			peselNotariusza = "";

			uG01 = "dnia";
			uG02 = "Urząd";
			uG03 = "Nr karty kontrolnej 1";
			uG04 = "INFORMACJA";
			uG05 = "o należnościach wpłaconych przez płatnika z tytułu opłaty skarbowej";
			uG06 = "Oświadczam, że powyższa kwota zgodna jest z kwotą wkazaną w prowadzonym rejestrze";
		}
	}
}
