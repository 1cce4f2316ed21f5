/*
 * Holds the transaction-card settings of the register configuration: subject value threshold,
 * print currency label, euro rate and its download and reminder switches, day counts and a
 * data-import flag. Each property carries a Configuration attribute naming its XML element and
 * value kind. ReadConfiguration builds a new instance with the parameterless defaults, passes each
 * node read from the given reader to the inherited SetParameter with that instance as target, and
 * returns it. The instance it is called on is left unchanged.
 */
using System;
using System.Xml;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	/// <summary>
	/// Parametry dla karty transakcji repertorium.
	/// </summary>
	public sealed class KartaTransakcji : ConfigurationBase
	{
		private double wartosc;
		private string waluta;
		private bool przeliczaj;

		private bool kursZInternetu;
		private double kurs;

		private bool przypominaj;
		private bool wstaw;

		private int dni;
		private bool dodaj;
		private bool sprawdz;
		/// <summary>
		/// The initializer value of 30 is overwritten by both constructors: the parameterless one
		/// passes 30 on, and the other assigns whatever it is given.
		/// </summary>
		private int sprawdzDni = 30;
		private bool importDanych;
		
		#region Properties

		/// <summary>
		/// The first attribute argument is the XML element name, which differs from the property
		/// name for several properties here: Kurs reads KursEuro, Dni reads LiczbaDni and
		/// WalutaWydrukow reads NapisWaluty.
		/// </summary>
		[Attributes.Configuration("WartoscPrzedmiotu", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Currency)]
		public double WartoscPrzedmiotu
		{
			get
			{
				return wartosc;
			}
			set
			{
				wartosc = value;
			}
		}

		[Attributes.Configuration("NapisWaluty", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string WalutaWydrukow
		{
			get
			{
				return waluta;
			}
			set
			{
				waluta = value;
			}
		}

		[Attributes.Configuration("PrzeliczajWartoscPrzedmiotu", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool PrzeliczajWartoscPrzedmiotu
		{
			get
			{
				return przeliczaj;
			}
			set
			{
				przeliczaj = value;
			}
		}

		[Attributes.Configuration("PobierajKursZInternetu", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool PobierajKursZInternetu
		{
			get
			{
				return kursZInternetu;
			}
			set
			{
				kursZInternetu = value;
			}
		}

		[Attributes.Configuration("KursEuro", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Currency)]
		public double Kurs
		{
			get
			{
				return kurs;
			}
			set
			{
				kurs = value;
			}
		}

		[Attributes.Configuration("PrzypominajOKursie", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool PrzypominajOKursie
		{
			get
			{
				return przypominaj;
			}
			set
			{
				przypominaj = value;
			}
		}

		[Attributes.Configuration("WstawKursPoUruchomieniu", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool WstawKursPoUruchomieniu
		{
			get
			{
				return wstaw;
			}
			set
			{
				wstaw = value;
			}
		}

		[Attributes.Configuration("LiczbaDni", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Numeric)]
		public int Dni
		{
			get
			{
				return dni;
			}
			set
			{
				dni = value;
			}
		}

		[Attributes.Configuration("DodajTresc", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool DodajTresc
		{
			get
			{
				return dodaj;
			}
			set
			{
				dodaj = value;
			}
		}

		[Attributes.Configuration("SprawdzKarty", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool Sprawdz
		{
			get
			{
				return sprawdz;
			}
			set
			{
				sprawdz = value;
			}
		}

		[Attributes.Configuration("SprawdzKartyPrzez", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Numeric)]
		public int SprawdzDni
		{
			get
			{
				return sprawdzDni;
			}
			set
			{
				sprawdzDni = value;
			}
		}

		[Attributes.Configuration("ImportDanych", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool ImportDanych
		{
			get
			{
				return importDanych;
			}
			set
			{
				importDanych = value;
			}
		}

		#endregion

		/// <summary>
		/// Defaults by position are value 15000, label "EURO", rate 4.95, 3 days and 30 check days,
		/// with every boolean switch on. ReadConfiguration starts from these values.
		/// </summary>
		public KartaTransakcji():this(15000, "EURO", true, true, 4.95, true, true, 3, true, true, 30, true)
		{}

		/// <summary>
		/// Assigns all twelve values without checks, so negative day counts or a null currency
		/// label are stored as given.
		/// </summary>
		public KartaTransakcji(double wartosc, string waluta, bool przeliczaj, bool kursZInternetu, double kurs, bool przypominaj, bool wstaw, int dni, bool dodaj, bool sprawdz, int sprawdzDni, bool importDanych)
		{
			this.wartosc = wartosc;
			this.waluta = waluta;
			this.przeliczaj = przeliczaj;

			this.kursZInternetu = kursZInternetu;
			this.kurs = kurs;

			this.przypominaj = przypominaj;
			this.wstaw = wstaw;

			this.dni = dni;
			this.dodaj = dodaj;
			this.sprawdz = sprawdz;
			this.sprawdzDni = sprawdzDni;
			this.importDanych = importDanych;
		}

		public override string ToString()
		{
			// "F" prints the value with the current culture's default decimals and separator, so
			// 15000 shows as 15000.00 or 15000,00. The rate uses plain ToString, and the booleans
			// print as True or False.
			return "Karty transakcji:" + "\n" +
				"\n" + "Wartość przedmiotu, od której rejestrowane są karty transakcji: "+ wartosc.ToString("F") +
				"\n" + "Waluta wyświetlana na wydrukach dotyczących kart transakcji: " + waluta +
				"\n" + "Automatycznie przeliczaj wartość przedmiotu: " + przeliczaj.ToString() +
				"\n" + "Pobieraj kurs euro z internetu: " + kursZInternetu.ToString() +
				"\n" + "Kurs euro: " + kurs.ToString() +
				"\n" + "Przypominaj o wstawianiu kursu walut każdego dnia: " + przypominaj.ToString() +
				"\n" + "Wstaw kurs walut po uruchomieniu aplikacji: " + wstaw.ToString() +
				"\n" + "Liczba dni do wystawienia karty transakcji: " + dni.ToString() +
				"\n" + "Dodawać krótką treść czynności do uwag: " + dodaj.ToString() +
				"\n" + "Sprawdź wystawienie karty transakcji: " + sprawdz.ToString() +
				"\n" + "Sprawdź wystawienie karty przez dni: " + sprawdzDni.ToString() +
				"\n" + "Importuj dane z czynności: " + importDanych.ToString();
		}

		#region ConfigurationBase Members

		public override ConfigurationBase ReadConfiguration(System.Xml.XmlTextReader reader)
		{
			KartaTransakcji configuration = new KartaTransakcji();
			// The loop ends at the first EndElement node that Read returns, or when input runs
			// out. Because the reader is shared, nodes that SetParameter consumes are never seen
			// by this loop.
			while(reader.Read())
			{
				if( reader.NodeType == XmlNodeType.EndElement ) break;
				SetParameter(reader.Name, reader, configuration);
			}
			return configuration;
		}

		#endregion
	}
}
