/*
 * Data model for an XML update manifest that XmlSerializer reads and writes. The root AppsInfo
 * holds a file date and a list of applications. Each application holds its versions, and each
 * version lists its files in two groups, ToRun and ToRead. The serializer maps the public fields,
 * and every constructor creates the lists so that callers and the serializer can append to them
 * without null checks.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;

namespace FENLETEC.Classes.Autoupdate
{
    [XmlRoot("autoupdate")]
    public class AppsInfo
    {
        public DateTime DataPliku;
        public List<Aplikacja> Aplikacje;

        public AppsInfo()
        {
            Aplikacje = new List<Aplikacja>(); 
        }
    }

    public class Aplikacja
    {
        public List<Wersja> Wersje;
        public string Nazwa = "";

        public Aplikacja()
        {
            Wersje = new List<Wersja>();
        }

        public Aplikacja(string nazwa)
        {
            Nazwa = nazwa;
            Wersje = new List<Wersja>();
        }
    }

    public class Wersja
    {
        /// <summary>
        /// Kept out of the XML. It converts between an int and the padded string in versja, so 1203
        /// is stored as "000001203" and read back as 1203. If the stored text is not a number, the
        /// getter throws FormatException.
        /// </summary>
        [XmlIgnore]
        public int Versja 
        {
            get
            {
                return Int32.Parse(this.versja);
            }
            set
            {
                this.versja = value.ToString().PadLeft(9, '0');
            }
        }

        /// <summary>
        /// This is the serialized form, and it stores the string as given, with no padding or
        /// check.
        /// </summary>
        public string VersjaS
        {
            get
            {
                return this.versja;
            }
            set
            {
                this.versja = value;
            }
        }

        /// <summary>
        /// Padding to nine digits keeps string order equal to numeric order for non-negative values
        /// up to 999999999.
        /// </summary>
        private string versja = "000000000";

        public string Nazwa;
        public DateTime Data;
        public string Url;
        public string Changes;
        public bool Beta;
        public List<Plik> ToRun;
        public List<Plik> ToRead;

        public Wersja()
        {
            this.ToRun = new List<Plik>();
            this.ToRead = new List<Plik>();
        }

    }

    public class Plik
    {
        public string Name;
        public string File;

        public Plik()
        {
            Name = "";
            File = "";
        }

        public Plik(string name, string file)
        {
            Name = name;
            File = file;
        }

    }
}
