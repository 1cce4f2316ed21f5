/*
 * Holds the repertorium settings and reads them from XML. Each simple setting is a property whose
 * Configuration attribute names its XML element. Group properties hold nested configuration
 * objects with their own readers. ReadConfiguration builds a new instance with the constructor's
 * defaults, walks the child elements to the closing tag, and lets SetParameter take each element.
 * It hands every group SetParameter names to that group's reader. SprawdzWymagane is a separate
 * pass that corrects the uslugodawca id and the tax-rate id against the database, and may ask the
 * user to restore KlasyfikujWypisy to 301.
 */
using System;
using System.Xml;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Repertorium
{
    public sealed class Repertorium : ConfigurationBase
    {
        private long idDomyslnegoUslugodawcy;
        private bool przelacz;
        private bool pusta;
        private NumeracjaStronType numeracjaStron;
        private int strona;
        private bool pamietaj;
        private bool drukPoziomy;
        private bool zero;
        private bool drukZero;
        private bool numeruj;
        private bool akt;
        private bool czysc;
        private int klasyfikujWypisy;
        private bool sortuj;
        private bool notariuszWRepA;
        private bool notariuszWDodCzy;
        private int idStawkiPodatkuOplatyNotarialnej;
        private Wypisy wypisy;
		private Marginesy marginesy;
		private Faktura faktura;
        private Zestawienia zestawienia;
        private KartaTransakcji karta;
        private OpisParser autoParser;
		private Plugins plugins;
        /// <summary>
        /// Public array behind the AktyDoZaznaczenia text property; the getter reads its Length, so
        /// it must not be null.
        /// </summary>
        public int[] aktyDoZaznaczenia;
        #region  Properties
        /// <summary>
        /// Defaults to 1; SprawdzWymagane replaces it with the lowest existing uslugodawca id when
        /// it is below 1 or has no row.
        /// </summary>
        [Configuration("IdDomyslnegoUslugodawcy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public long IdDomyslnegoUslugodawcy
        {
            get { return idDomyslnegoUslugodawcy; }
            set { idDomyslnegoUslugodawcy = value; }
        }

        /// <summary>
        /// The attribute's first argument is the XML element name, which need not match the field:
        /// PrzelaczWidok is stored from przelacz.
        /// </summary>
        [Configuration("PrzelaczWidok", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool PrzelaczWidok
        {
            get { return przelacz; }
            set { przelacz = value; }
        }

        [Configuration("PierwszaPusta", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool PierwszaPusta
        {
            get { return pusta; }
            set { pusta = value; }
        }

        /// <summary>
        /// Marked as an enum value; the constructor default is Str1A1B.
        /// </summary>
        [Configuration("NumeracjaStron", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Enum)]
        public NumeracjaStronType NumeracjaStron
        {
            get { return numeracjaStron; }
            set { numeracjaStron = value; }
        }

        [Configuration("StronaRepertoriumA", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public int StronaRepertoriumA
        {
            get { return this.strona; }
            set { this.strona = value; }
        }

        [Configuration("PamietajStrone", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool PamietajStrone
        {
            get { return this.pamietaj; }
            set { this.pamietaj = value; }
        }

        [Configuration("DrukPoziomy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool DrukPoziomy
        {
            get { return drukPoziomy; }
            set { drukPoziomy= value; }
        }

        [Configuration("WstawZero", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool WstawZero
        {
            get { return zero; }
            set { zero = value; }
        }

        /// <summary>
        /// The constructor never sets drukZero, so a new instance starts with false.
        /// </summary>
        [Configuration("DrukZeroWRep", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool DrukZeroWRep
        {
            get { return drukZero; }
            set { drukZero = value; }
        }

        [Configuration("NumerujParagrafyAKT2003", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool NumerujParagrafyAKT2003
        {
            get { return this.numeruj; }
            set { this.numeruj = value; }
        }

        /// <summary>
        /// The element name is DodajNapisAKTNOTARIALNY in capitals, not the property name.
        /// </summary>
        [Configuration("DodajNapisAKTNOTARIALNY", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool DodajNapisAktNotarialny
        {
            get { return akt; }
            set { akt = value; }
        }

        [Configuration("CzyscOczekujace", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool CzyscOczekujace
        {
            get { return czysc; }
            set { czysc = value; }
        }

        /// <summary>
        /// Constructor default 301; SprawdzWymagane offers to reset any other value to 301.
        /// </summary>
        [Configuration("KlasyfikujWypisy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public int KlasyfikujWypisy
        {
            get { return klasyfikujWypisy; }
            set { klasyfikujWypisy = value; }
        }

        [Configuration("SortujDodawanieCzynnosci", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool SortujDodawanieCzynnosci
        {
            get { return sortuj; }
            set { sortuj = value; }
        }

        [Configuration("NotariuszWRepA", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool NotariuszWRepA
        {
            get { return notariuszWRepA; }
            set { notariuszWRepA = value; }
        }

        [Configuration("NotariuszWDodCzy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool NotariuszWDodCzy
        {
            get { return notariuszWDodCzy; }
            set { notariuszWDodCzy = value; }
        }

        /// <summary>
        /// Not set by the constructor, so it stays 0 until read; SprawdzWymagane turns any value
        /// below 1 into 7.
        /// </summary>
        [Configuration("IdStawkiPodatkuOplatyNotarialnej", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public int IdStawkiPodatkuOplatyNotarialnej
        {
            get { return idStawkiPodatkuOplatyNotarialnej; }
            set { idStawkiPodatkuOplatyNotarialnej = value; }
        }

        /// <summary>
        /// Marked as a text value; the getter and setter convert between the list text and the
        /// aktyDoZaznaczenia array.
        /// </summary>
        [Configuration("AktyDoZaznaczenia", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string AktyDoZaznaczenia
        {
            get
            {
                // Every number is followed by ", ", the last included: [301, 302] gives "301, 302,
                // ", the default array gives "0, ", and an empty array gives "".
                string tmp = "";
                if (aktyDoZaznaczenia.Length > 0)
                {
                    foreach (int i in aktyDoZaznaczenia)
                    {
						tmp += i.ToString() + ", ";
                    }
                   
                }
                return tmp;
            }
            set
            {
                // Leading non-digits are dropped, so every run counted below holds digits.
                value = System.Text.RegularExpressions.Regex.Replace(value, "^[^0-9]+", "");
                // Text without any digit becomes empty after the regex and leaves the array
                // unchanged.
                if (value.Length > 0)
                {
                    // The first pass counts digit runs to size the array. Trace for "301, 302, ":
                    // digits end at index 3, count 1, separators skipped to 5; digits end at 8,
                    // count 2, separators skipped to the end; the count is 2.
                    int licz = 0;
                    for (int i = 0; i < value.Length; i++)
                    {
                        while (i < value.Length && "0123456789".IndexOf(value[i]) != -1)
                            i++;
                        licz++;
                        while (i < value.Length && "0123456789".IndexOf(value[i]) == -1)
                            i++;
                        // Steps back one so the for loop's i++ lands on the first digit of the
                        // next run instead of skipping it.
                        i--;
                    }
                    aktyDoZaznaczenia = new int[licz];
                    string cyfry = "";
                    int x = 0;
                    // Walks the same runs in the same order as the count, so x stays below licz
                    // and cyfry is never empty; Convert.ToInt32 throws on a run too large for int.
                    for (int i = 0; i < value.Length; i++)
                    {
                        while (i < value.Length && "0123456789".IndexOf(value[i]) != -1)
                        {
                            cyfry += value[i];
                            i++;
                        }
                        aktyDoZaznaczenia[x] = Convert.ToInt32(cyfry);
                        cyfry = "";
                        x++;
                        while (i < value.Length && "0123456789".IndexOf(value[i]) == -1)
                            i++;
                        i--;
                    }
                }
            }
        }
        /// <summary>
        /// Groups are read by the switch in ReadConfiguration, so a new group needs a case there as
        /// well as this attribute, or it keeps its default.
        /// </summary>
        [Configuration("Wypisy", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
        public Wypisy Wypisy
        {
            get { return wypisy; }
            set { wypisy = value; }
        }
        [Configuration("Marginesy", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
        public Marginesy Marginesy
        {
            get { return marginesy; }
            set { marginesy = value; }
        }
        [Configuration("Faktura", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
        public Faktura Faktura
        {
            get { return faktura; }
            set { faktura = value; }
        }
        [Configuration("Zestawienia", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
        public Zestawienia Zestawienia
        {
            get { return zestawienia; }
            set { zestawienia = value; }
        }
        [Configuration("KartaTransakcji", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
        public KartaTransakcji KartaTransakcji
        {
            get { return karta; }
            set { karta = value; }
        }
        [Configuration("AutoOpis", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
        public OpisParser AutoOpis
        {
            get { return autoParser; }
            set { autoParser = value; }
        }
        [Configuration("Plugins", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
        public Plugins Plugins
        {
            get { return plugins; }
            set { plugins = value; }
        }
		#endregion
		/// <summary>
        /// Default constructor
        /// </summary>
        public Repertorium()
        {
            // These values remain for any setting an XML file leaves out, since ReadConfiguration
            // starts from a new instance.
            przelacz = false;
            pusta = true;
            numeracjaStron = NumeracjaStronType.Str1A1B;
            strona = 1;
            pamietaj = true;
            drukPoziomy = false;
            zero = false;
            numeruj = true;
            akt = true;
            czysc = true;
            klasyfikujWypisy = 301;
            sortuj = true;
            notariuszWDodCzy = false;
            notariuszWRepA = false;
            idDomyslnegoUslugodawcy = 1;
            
            // Each group must exist, because ReadConfiguration reads nested sections through this
            // instance's group objects.
            wypisy = new Wypisy();
            marginesy = new Marginesy();
			faktura = new Faktura();
            zestawienia = new Zestawienia();
            karta = new KartaTransakcji();
            autoParser = new OpisParser();
			plugins = new Plugins();
            // One element holding 0, so AktyDoZaznaczenia reads "0, " until a value is loaded.
            aktyDoZaznaczenia = new int[1];
        }
        /// <summary>
        /// Returns configuration of repertorium
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Builds a multi-line summary with Polish labels, then each group's own ToString and
            // the AktyDoZaznaczenia text with its trailing separator.
            return "Konfiguracja repertorium: " +
                "\n\nPrzełącz widok po dodaniu czynności: " + przelacz.ToString() +
                "\nDomyślnie pierwsza strona wydruku pusta: " + pusta.ToString() +
                "\nNumer strony kolejnego wydruku Repertorium A: " + strona.ToString() +
                "\nNumeracja stron: " + numeracjaStron.ToString() +
                "\nPamiętaj numer stronu po drukowaniu Repertorium A: " + pamietaj.ToString() +
                "\nWymuszaj wydruk poziomy Repertorium A: " + drukPoziomy.ToString() +
                "\nWstaw '0,00' w niewypełnione pola opłat: " + zero.ToString() +
                "\nNumeruj paragrafy Edytora AKT2003: " + numeruj.ToString() +
                "\nDodaj napis 'AKT NOTARIALNY': " + akt.ToString() +
                "\nRaz w miesiącu czyść oczekujące czynności notarialne: " + czysc.ToString() +
                "\nKlasyfikuj tworzone wypisy jako numer statystyczny: " + klasyfikujWypisy.ToString() +
                "\nSortuj rosnąco w widoku 'Dodawanie czynności': " + sortuj.ToString() + 
                "\n" + wypisy.ToString() +
                "\n\n" + marginesy.ToString() +
				"\n\n" + faktura.ToString() +
                "\n\n" + zestawienia.ToString() +
                "\n\n" + karta.ToString() +
                "\n\n" + autoParser.ToString() +
				"\nNumery statystyczne do zaznaczenia jako akt:" + AktyDoZaznaczenia;
        }

        /// <summary>
        /// Checks if some configuration is not set in proper way, and sets it to proper state
        /// </summary>
        public void SprawdzWymagane()
        {
            // Below 1: take the lowest positive uslugodawca id. Otherwise keep the id when its row
            // exists, else fall back to the lowest. An empty result leaves the value unchanged in
            // both branches.
            if (idDomyslnegoUslugodawcy < 1)
            {
                string sel = FENLETEC.DB.BD.SExQueryS("SELECT id_uslugodawcy FROM uslugodawca WHERE id_uslugodawcy > 0 ORDER BY id_uslugodawcy LIMIT 0,1");
                if (sel.Length > 0)
                {
                    idDomyslnegoUslugodawcy = Convert.ToInt64(sel);
                }
            }
            else
            {
                // Example: id 5 with no row 5 but rows 2 and 9 becomes 2.
                string sel = FENLETEC.DB.BD.SExQueryS("SELECT id_uslugodawcy FROM uslugodawca WHERE id_uslugodawcy = " + idDomyslnegoUslugodawcy.ToString() + " ORDER BY id_uslugodawcy LIMIT 0,1");
                if (sel.Length < 1)
                {
                    sel = FENLETEC.DB.BD.SExQueryS("SELECT id_uslugodawcy FROM uslugodawca WHERE id_uslugodawcy > 0 ORDER BY id_uslugodawcy LIMIT 0,1");
                    if (sel.Length > 0)
                    {
                        idDomyslnegoUslugodawcy = Convert.ToInt64(sel);
                    }
                }
            }

            if (idStawkiPodatkuOplatyNotarialnej < 1)
            {
                idStawkiPodatkuOplatyNotarialnej = 7;
            }
            // This check reads and writes the shared RepertoriumConfiguration.Repertorium object,
            // not this instance's field. The dialog blocks until answered; Yes writes 301 back and
            // No keeps the value, so the question returns on every later call.
            if (RepertoriumConfiguration.Repertorium.KlasyfikujWypisy != 301)
            {
                if (System.Windows.Forms.MessageBox.Show("Obeznie domyslna statystyka dla nowo dodanych  powiązanych wypisów jest\r\n inna niż poświadczenie(301).\r\nCzy przywróciś Poświadczenie(3001)?", "Uwaga !!!", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    RepertoriumConfiguration.Repertorium.KlasyfikujWypisy = 301;
                }
            }
        }
        #region Read\Write Configuration
        public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
        {
            // Parses into a new instance so unread settings keep constructor defaults; this object
            // is left as it was and the caller must use the returned one.
            Repertorium tmp = new Repertorium();
            // Read element himself, because of lack of its value(it contains "children")
            while (reader.Read())
            {
                // The loop stops at the first end tag it reads, so each child, simple or group,
                // must be consumed fully by SetParameter or its group reader before the next Read.
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    break; // </Repertorium>
                }
                // A non-null result names a group element; any other element needs no more work
                // here.
                string grupa = SetParameter(reader.Name, reader, tmp);
                if (grupa != null)
                {
                    // Group names without a case below are ignored.
                    switch (grupa)
                    {
                        case "Wypisy":
                            {
                                // The group is parsed by this object's own group instance, while
                                // the result is stored on tmp.
                                tmp.wypisy = (Wypisy)this.wypisy.ReadConfiguration(reader);
                                break;
                            }
                        case "Marginesy":
                            {
                                tmp.marginesy = (Marginesy)this.marginesy.ReadConfiguration(reader);
                                break;
                            }
                        case "Faktura":
                            {
                                tmp.faktura = (Faktura)this.faktura.ReadConfiguration(reader);
                                break;
                            }
                        case "Zestawienia":
                            {
                                tmp.zestawienia = (Zestawienia)this.zestawienia.ReadConfiguration(reader);
                                break;
                            }
                        case "KartaTransakcji":
                            {
                                tmp.karta = (KartaTransakcji)this.karta.ReadConfiguration(reader);
                                break;
                            }
                        case "AutoOpis":
                            {
                                tmp.autoParser = (OpisParser)this.autoParser.ReadConfiguration(reader);
                                break;
                            }
						case "Plugins":
							{
								tmp.plugins = (Plugins)this.plugins.ReadConfiguration(reader);
								break;
							}
                    }
                }
            }
            return tmp;
        }

       
        #endregion
    }
}
