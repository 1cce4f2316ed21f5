/*
 * Keeps settings for an automatic parser: three boolean switches (auto, autoPuste, tylkoPuste) and
 * nine phrase lists, one per field such as ulica, pesel or nrKsiegiWieczystej. Each list lives in
 * a public string array. A matching string property with a Configuration attribute turns that
 * array into text and back: the getter joins the phrases as quoted items, and the setter and the
 * constructors split text through SlowaParse. ReadConfiguration builds a fresh instance with
 * defaults, then passes every XML node it reads to SetParameter from ConfigurationBase until it
 * meets an end element.
 */
using System;
using System.Windows.Forms;
using FENLETEC.Classes.Attributes;

using System.Xml;

namespace FENLETEC.Classes.Configuration.Repertorium
{
    /// <summary>
    /// A new instance has all three switches true. Each phrase array holds whatever SlowaParse
    /// returned for the constructor arguments, which for the parameterless constructor is a
    /// zero-length array.
    /// </summary>
    public sealed class OpisParser: ConfigurationBase
    {
        /// <summary>
        /// Czy włączony jest auto-parsing
        /// </summary>
        public bool auto = true;

        /// <summary>
        /// Czy w autoparsingu mają byc wypełniane puste pola
        /// </summary>
        public bool autoPuste = true;

        /// <summary>
        /// Czy ma nadpisywać istniejece dane (wypełnienie tylko pustych)
        /// </summary>
        public bool tylkoPuste = true;

        /// <summary>
        /// Czy włączony jest auto-parsing
        /// </summary>
        [Configuration("Auto", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool Auto
        {
            get { return auto; }
            set { auto = value; }
        }

        /// <summary>
        /// Czy w autoparsingu mają byc wypełniane puste pola
        /// </summary>
        [Configuration("AutoPuste", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool Autopuste
        {
            get { return autoPuste;}
            set { autoPuste = value;}
        }

        /// <summary>
        /// Czy ma nadpisywać istniejece dane (wypełnienie tylko pustych)
        /// </summary>
        [Configuration("TylkoPuste", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool TylkoPuste
        {
            get { return tylkoPuste; }
            set { tylkoPuste = value; }
        }

        /// <summary> 
        /// Tablica fraz określających pole ulic
        /// </summary>
        public string[] ulica;
        
        /// <summary>
        /// Tablica fraz określających pole nrdomu
        /// </summary>
        public string[] nrDomu; 

        /// <summary>
        /// Tablica fraz określających pole nrlokalu
        /// </summary>
        public string[] nrLokalu;

        /// <summary>
        /// Tablica fraz określających pole miejscowosc
        /// </summary>
        public string[] miejscowosc;

        /// <summary>
        /// Tablica fraz określających pole pesel
        /// </summary>
        public string[] pesel;

        /// <summary>
        /// Tablica fraz określających pole nip
        /// </summary>
        public string[] nip;

        /// <summary>
        /// Tablica fraz określających pole regon
        /// </summary>
        public string[] regon;

        /// <summary>
        /// Tablica fraz określających pole nrdowodu
        /// </summary>
        public string[] nrDowodu;
        
        /// <summary>
        /// Tablica fraz określających pole nrKW
        /// </summary>
        public string[] nrKsiegiWieczystej;


        /// <summary>
        /// zwraca lub przyjmuje z xml identyfikatory frazy dla pola pierwszego
        /// </summary>
        [Configuration("Ulica", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Ulica
        {
            // The getter wraps each phrase in double quotes and puts a comma after it, the last
            // one included: {ul., ulica} becomes "ul.","ulica", and a zero-length array becomes
            // the empty string. Passing that text back through the setter gives the same array, as
            // long as no phrase contains a double quote, since SlowaParse has no escape for one.
            get 
            { 
                string slowa = "";

                // The loop reads ulica.Length, so the field must hold an array. The constructors
                // always assign one, but assigning null to the public field makes this getter
                // throw.
                for (int i = 0; i < ulica.Length; i++)
                {
                    slowa += "\"" + ulica[i] + "\",";
                }

                return slowa;
            }
            // The setter replaces the whole array. SlowaParse drops anything outside quote pairs,
            // so "a", b yields the single phrase a.
            set { ulica = SlowaParse(value); }
        }

        /// <summary>
        /// zwraca lub przyjmuje z xml identyfikatory frazy dla pola drugiego
        /// </summary>
        [Configuration("NrDomu", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string NrDomu
        {
            // Same join as Ulica, applied to nrDomu; the other text properties below repeat this
            // pattern for their own arrays.
            get 
            { 
                string  slowa = "";

                for (int i = 0; i < nrDomu.Length; i++)
                {
                    slowa += "\"" + nrDomu[i] + "\",";
                }

                return slowa;
            }
            set { nrDomu = SlowaParse(value); }
        }

        /// <summary>
        /// zwraca lub przyjmuje z xml identyfikatory frazy dla pola trzeciego
        /// </summary>
        [Configuration("NrLokalu", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string NrLokalu
        {
            get 
            { 
                string slowa = "";

                for (int i = 0; i < nrLokalu.Length; i++)
                {
                    slowa += "\"" + nrLokalu[i] + "\",";
                }

                return slowa;
            }
            set { nrLokalu = SlowaParse(value); }
        }

        [Configuration("Miejscowosc", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Miejscowosc
        {
            get
            {
                string slowa = "";

                for (int i = 0; i < miejscowosc.Length; i++)
                {
                    slowa += "\"" + miejscowosc[i] + "\",";
                }

                return slowa;
            }
            set { miejscowosc = SlowaParse(value); }
        }

        [Configuration("Pesel", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Pesel
        {
            get
            {
                string slowa = "";

                for (int i = 0; i < pesel.Length; i++)
                {
                    slowa += "\"" + pesel[i] + "\",";
                }

                return slowa;
            }
            set { pesel = SlowaParse(value); }
        }

        [Configuration("Nip", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Nip
        {
            get
            {
                string slowa = "";

                for (int i = 0; i < nip.Length; i++)
                {
                    slowa += "\"" + nip[i] + "\",";
                }

                return slowa;
            }
            set { nip = SlowaParse(value); }
        }

        [Configuration("Regon", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Regon
        {
            get
            {
                string slowa = "";

                for (int i = 0; i < regon.Length; i++)
                {
                    slowa += "\"" + regon[i] + "\",";
                }

                return slowa;
            }
            set { regon = SlowaParse(value); }
        }

        [Configuration("NrDowodu", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string NrDowodu
        {
            get
            {
                string slowa = "";

                for (int i = 0; i < nrDowodu.Length; i++)
                {
                    slowa += "\"" + nrDowodu[i] + "\",";
                }

                return slowa;
            }
            set { nrDowodu = SlowaParse(value); }
        }


        [Configuration("NrKsiegiWieczystej", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string NrKsiegiWieczystej
        {
            get
            {
                string slowa = "";

                for (int i = 0; i < nrKsiegiWieczystej.Length; i++)
                {
                    slowa += "\"" + nrKsiegiWieczystej[i] + "\",";
                }

                return slowa;
            }
            set { nrKsiegiWieczystej = SlowaParse(value); }
        }
      

        /// <summary>
        /// Passes nine empty strings. SlowaParse("") finds no quote and returns a zero-length
        /// array, so every getter returns "" instead of failing. ReadConfiguration relies on this
        /// to start from defaults.
        /// </summary>
        public OpisParser()
            : this("", "", "", "","","","","","") { }

        /// <summary>
        /// Each argument goes through SlowaParse, which calls IndexOf on it, so a null argument
        /// throws; pass "" for an empty list.
        /// </summary>
        public OpisParser(string ulica, string nrDomu, string nrLokalu, string miejscowosc, string pesel, 
                          string nip, string regon, string nrDowodu, string nrKsiegiWieczystej) 
        {
            this.ulica = SlowaParse(ulica);
            this.nrDomu = SlowaParse(nrDomu);
            this.nrLokalu = SlowaParse(nrLokalu);
            this.miejscowosc = SlowaParse(miejscowosc);
            this.pesel = SlowaParse(pesel);
            this.nip = SlowaParse(nip);
            this.regon = SlowaParse(regon);
            this.nrDowodu = SlowaParse(nrDowodu);
            this.nrKsiegiWieczystej = SlowaParse(nrKsiegiWieczystej);
 
        }

        public override string ToString()
        {


            // Phrase lists appear through their getters, so they show in the quoted,
            // comma-terminated form, followed by the switches as True or False.
            return "Ustawienia AutoParser:\n\nFrazy dla Ulicy: " + Ulica+
                                       "\nFrazy dla NrDomu: "+NrDomu+
                                       "\nFrazy dla NrLokalu: "+NrLokalu+
                                       "\nFrazy dla miejscowości: "+Miejscowosc+
                                       "\nFrazy dla pesel: "+Pesel+
                                       "\nFrazy dla nip: "+Nip+
                                       "\nFrazy dla regon: "+Regon+
                                       "\nFrazy dla numeru dowodu: "+NrDowodu+
                                       "\nAutomatycznie :"+Auto.ToString()+
                                       "\nTylko puste w auto :" + Autopuste.ToString()+
                                       "\nTylko puste :" + TylkoPuste.ToString();
        }

        /// <summary>
        /// Works in two passes. The first counts every double quote and halves the count with
        /// integer division, giving the number of complete pairs. The second takes the pairs in
        /// order, searching for each opening quote after the previous closing one. Example: "a",
        /// "b" has quotes at 0, 2, 5 and 7, so there are two slots, filled with a and b.
        /// </summary>
        public string[] SlowaParse(string slowa)
        {
            int dlugoscslowa = 0, poczatek = 0, koniec = -1, i = 0;
            i = slowa.IndexOf("\"");
            while (i >= 0)
            {
                dlugoscslowa++;

                // Searching from i + 1 moves past the quote just counted; starting at i would find
                // the same quote again and never end.
                i = slowa.IndexOf("\"", i + 1);

            }

            // Integer division drops an unpaired last quote: three quotes give one slot, and the
            // text after the third quote is ignored.
            dlugoscslowa = dlugoscslowa / 2;// Określa dlugość tablicy w której zostaną przechowanw słównik

            string[] dictionary = new string[dlugoscslowa];


            for (i = 0; i < dictionary.Length; i++)
            {
                // koniec starts at -1, so the first search begins at index 0. Later searches start
                // just past the previous closing quote, which keeps text between pairs out of the
                // result.
                poczatek = slowa.IndexOf("\"", koniec + 1);
                koniec = slowa.IndexOf("\"", poczatek + 1);

                if (poczatek >= 0 && koniec > 0)
                {
                    // The substring leaves out both quotes: for "ab" with quotes at 0 and 3,
                    // Substring(1, 2) gives ab. Two adjacent quotes give an empty phrase.
                    dictionary[i] = slowa.Substring(poczatek + 1, koniec - poczatek - 1);
                }
            }

            return dictionary;
            
        }

        /// <summary>
        /// Reads from the reader's current position and stops at the first end element this loop
        /// reads. SetParameter therefore has to move the reader past each child's closing tag, or
        /// only the first child is processed. Every node read, text and whitespace included, goes
        /// to SetParameter under its Name.
        /// </summary>
        public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
        {

            // Settings missing from the XML keep the parameterless defaults: switches true, lists
            // empty. The current instance is not changed; the caller must use the returned object.
            OpisParser opt = new OpisParser();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                    break;
                SetParameter(reader.Name, reader, opt);
            }


            return opt;
        }

    }
}
