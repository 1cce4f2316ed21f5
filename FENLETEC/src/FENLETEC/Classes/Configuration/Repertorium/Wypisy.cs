/*
 * Holds the settings for wypisy read from XML: a fee shown by ToString as a per-page charge, four
 * on/off switches and ten short text codes. Each public property carries a Configuration attribute
 * giving its XML element name and value type. ReadConfiguration passes each node it reads, with a
 * fresh default instance, to SetParameter from ConfigurationBase, so any setting SetParameter does
 * not assign keeps the default from the parameterless constructor. ToString renders every setting
 * on its own labelled line.
 */
using System;
using System.Xml;
using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	/// <summary>
	/// Summary description for Wypisy.
	/// </summary>
	public sealed class Wypisy: ConfigurationBase
	{
		/// <summary>
		/// Currency element Oplata, default 6.0.
		/// </summary>
		double oplata;
		/// <summary>
		/// The Boolean elements Grupuj, OplataUS, LiczbaStron and CzytajZAktu back these four
		/// fields in order. Each defaults to true.
		/// </summary>
		bool grupuj;
		bool oplataUS;
		bool strony;
		bool czytaj;
		/// <summary>
		/// Character elements, one per Potwierdzenie property, each with an XML element name equal
		/// to its property name.
		/// </summary>
		string potwierdzenieKlient;
		string potwierdzenieKsiegi;
		string potwierdzenieGeodezja;
		string potwierdzenieSpoldzielnia;
		string potwierdzenieSkarbowy;
		string potwierdzenieGmina;
		string potwierdzenieMinisterstwo;
		string potwierdzenieAgencja;
		string potwierdzenieKRUS;
		string potwierdzenieINNE;

		/// <summary>
		/// Ties the property to the XML element Oplata with the Currency value type. The same
		/// pattern repeats on every property below.
		/// </summary>
		[Configuration("Oplata", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Currency)]
		public double Oplata
		{
			get
			{
				return oplata;
			}
			set
			{
				oplata = value;
			}
		}
		
		[Configuration("Grupuj", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool Grupuj
		{
			get
			{
				return grupuj;
			}
			set
			{
				grupuj = value;
			}
		}
		
		[Configuration("OplataUS", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool OplataUS
		{
			get
			{
				return oplataUS;
			}
			set
			{
				oplataUS = value;
			}
		}
		
		/// <summary>
		/// The XML element is LiczbaStron, while the property is PokazLiczbeStron and the field is
		/// strony. Renaming one of these does not rename the others.
		/// </summary>
		[Configuration("LiczbaStron", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PokazLiczbeStron
		{
			get
			{
				return strony;
			}
			set
			{
				strony = value;
			}
		}
		
		[Configuration("CzytajZAktu", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool CzytajZAktu
		{
			get
			{
				return czytaj;
			}
			set
			{
				czytaj = value;
			}
		}
		
		[Configuration("PotwierdzenieKlient", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieKlient
		{
			get
			{
				return potwierdzenieKlient;
			}
			set
			{
				potwierdzenieKlient = value;
			}
		}
		
		[Configuration("PotwierdzenieKsiegi", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieKsiegi
		{
			get
			{
				return potwierdzenieKsiegi;
			}
			set
			{
				potwierdzenieKsiegi = value;
			}
		}
		
		[Configuration("PotwierdzenieGeodezja", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieGeodezja
		{
			get
			{
				return potwierdzenieGeodezja;
			}
			set
			{
				potwierdzenieGeodezja = value;
			}
		}
		
		[Configuration("PotwierdzenieSpoldzielnia", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieSpoldzielnia
		{
			get
			{
				return potwierdzenieSpoldzielnia;
			}
			set
			{
				potwierdzenieSpoldzielnia = value;
			}
		}
		
		[Configuration("PotwierdzenieSkarbowy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieSkarbowy
		{
			get
			{
				return potwierdzenieSkarbowy;
			}
			set
			{
				potwierdzenieSkarbowy = value;
			}
		}
		
		[Configuration("PotwierdzenieGmina", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieGmina
		{
			get
			{
				return potwierdzenieGmina;
			}
			set
			{
				potwierdzenieGmina = value;
			}
		}
		
		[Configuration("PotwierdzenieMinisterstwo", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieMinisterstwo
		{
			get
			{
				return potwierdzenieMinisterstwo;
			}
			set
			{
				potwierdzenieMinisterstwo = value;
			}
		}
		
		[Configuration("PotwierdzenieAgencja", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieAgencja
		{
			get
			{
				return potwierdzenieAgencja;
			}
			set
			{
				potwierdzenieAgencja = value;
			}
		}
		
		[Configuration("PotwierdzenieKRUS", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieKRUS
		{
			get
			{
				return potwierdzenieKRUS;
			}
			set
			{
				potwierdzenieKRUS = value;
			}
		}
		
		[Configuration("PotwierdzenieINNE", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieINNE
		{
			get
			{
				return potwierdzenieINNE;
			}
			set
			{
				potwierdzenieINNE = value;
			}
		}

		/// <summary>
		/// Defaults: fee 6.0, all four switches true, and codes STRON, SR, GEO, SM, US, UG, MSWiA,
		/// ANR, KRUS and INNE for Klient, Ksiegi, Geodezja, Spoldzielnia, Skarbowy, Gmina,
		/// Ministerstwo, Agencja, KRUS and INNE in that order. ReadConfiguration starts from these
		/// values.
		/// </summary>
		public Wypisy(): this(6.0, true, true, true, true, "STRON", "SR", "GEO", "SM", "US", "UG", "MSWiA", "ANR", "KRUS", "INNE")
		{
		}
		
		/// <summary>
		/// Parameters follow field order and are stored without checks. A null code is kept and
		/// shows as empty text in ToString.
		/// </summary>
		public Wypisy(double oplata, bool grupuj, bool oplataUS, bool strony, bool czytaj, string potwierdzenieKlient, string potwierdzenieKsiegi, string potwierdzenieGeodezja, string potwierdzenieSpoldzielnia, string potwierdzenieSkarbowy, string potwierdzenieGmina, string potwierdzenieMinisterstwo, string potwierdzenieAgencja, string potwierdzenieKRUS, string potwierdzenieINNE)
		{
			this.oplata = oplata;
			this.grupuj = grupuj;
			this.oplataUS = oplataUS;
			this.strony = strony;
			this.czytaj = czytaj;
			this.potwierdzenieKlient = potwierdzenieKlient;
			this.potwierdzenieKsiegi = potwierdzenieKsiegi;
			this.potwierdzenieGeodezja = potwierdzenieGeodezja;
			this.potwierdzenieSpoldzielnia = potwierdzenieSpoldzielnia;
			this.potwierdzenieSkarbowy = potwierdzenieSkarbowy;
			this.potwierdzenieGmina = potwierdzenieGmina;
			this.potwierdzenieMinisterstwo = potwierdzenieMinisterstwo;
			this.potwierdzenieAgencja = potwierdzenieAgencja;
			this.potwierdzenieKRUS = potwierdzenieKRUS;
			// Assigns through the property, whose setter writes the same field the other lines
			// write directly.
			this.PotwierdzenieINNE = potwierdzenieINNE;
		}
		
		public override string ToString()
		{
			// "F" formats the fee with the current culture's default decimal count and separator,
			// so 6.0 prints as 6.00 or 6,00. The Boolean settings print as True or False.
			return "Wypisy:\n\n" + "Opłata za stronę wypisu: " + this.oplata.ToString("F") + "\n" + "Grupowanie wypisów: " + this.grupuj + "\n" + "Pobieranie opłaty za wypis do Urzędu Skarbowego: " + this.oplataUS + "\n" + "Pokazuj liczbę stron wypisu: " + this.strony + "\n" + "Czytaj wypisy z aktu: " + this.czytaj + "\n" + "Potwierdzenie wypisów dla klienta: " + this.potwierdzenieKlient + "\n" + "Potwierdzenie wypisów do ksiąg wieczystych: " + this.potwierdzenieKsiegi + "\n" + "Potwierdzenie wypisów do geodezji: " + this.potwierdzenieGeodezja + "\n" + "Potwierdzenie wypisów do spółdzielni: " + this.potwierdzenieSpoldzielnia + "\n" + "Potwierdzenie wypisów do Urzędu Skarbowego: " + this.potwierdzenieSkarbowy + "\n" + "Potwierdzenie wypisów do Urzędu Gminy: " + this.potwierdzenieGmina + "\n" + "Potwierdzenie wypisów do ministerstwa: " + this.potwierdzenieMinisterstwo + "\n" + "Potwierdzenie wypisów do agencji: " + this.potwierdzenieAgencja + "\n" + "Potwierdzenie wypisów do KRUS: " + this.potwierdzenieKRUS + "\n"+ "Potwierdzenie wypisów do INNE: " + this.potwierdzenieINNE;
		}

		/// <summary>
		/// Ignores this instance's values and returns a new Wypisy filled from the reader's current
		/// position onward.
		/// </summary>
		public override ConfigurationBase ReadConfiguration(System.Xml.XmlTextReader reader)
		{
			Wypisy configuration = new Wypisy();

			while(reader.Read())
			{
				// An EndElement node stops the loop without being passed to SetParameter. If Read
				// returns false first, the loop also ends and the instance built so far is
				// returned.
				if(reader.NodeType == XmlNodeType.EndElement)
					break;

				SetParameter(reader.Name, reader, configuration);
			}

			return configuration;
		}
	}
}
