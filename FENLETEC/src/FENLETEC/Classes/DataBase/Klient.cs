using System;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Klient biura (tabela Klient), takze urzad skarbowy (rodzaj 5) i sad (rodzaj 3). Id 0 oznacza
    /// klienta jeszcze niezapisanego; pierwszy zapis bierze id z OstatnieId.
    /// </summary>
    public class Klient
    {
        /// <summary>
        /// This is the column order of the table. The REPLACE in Save lists no columns, so its 28
        /// parameters must follow the same order.
        /// </summary>
        internal const string Kolumny = "id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja";

        protected long id;
        protected string typ;
        protected string imie;
        protected string nazwisko;
        protected string nazwa;
        protected string ulica;
        protected string numerDomu;
        protected string numerLokalu;
        protected string kodPocztowy;
        protected string miejscowosc;
        protected string kraj;
        protected string obywatelstwo;
        protected string mail;
        protected int rodzaj;
        protected string tel;
        protected string fax;
        protected string nip;
        protected string pesel;
        protected string regon;
        protected string rodzajDokumentuTozsamosci;
        protected string numerDokumentuTozsamosci;
        protected string numerKonta;
        protected string numerRejestruSadowego;
        protected string numerSwift;
        protected string opis;
        protected string dodatkoweInformacje;
        protected string komentarz;
        protected string walidacja;

        public long IdKlienta { get { return this.id; } set { this.id = value; } }
        public string Typ { get { return this.typ; } set { this.typ = value; } }
        public string Imie { get { return this.imie; } set { this.imie = value; } }
        public string Nazwisko { get { return this.nazwisko; } set { this.nazwisko = value; } }
        public string Nazwa { get { return this.nazwa; } set { this.nazwa = value; } }
        public string Ulica { get { return this.ulica; } set { this.ulica = value; } }
        public string NumerDomu { get { return this.numerDomu; } set { this.numerDomu = value; } }
        public string NumerLokalu { get { return this.numerLokalu; } set { this.numerLokalu = value; } }
        public string KodPocztowy { get { return this.kodPocztowy; } set { this.kodPocztowy = value; } }
        public string Miejscowosc { get { return this.miejscowosc; } set { this.miejscowosc = value; } }
        public string Kraj { get { return this.kraj; } set { this.kraj = value; } }
        public string Obywatelstwo { get { return this.obywatelstwo; } set { this.obywatelstwo = value; } }
        public string Mail { get { return this.mail; } set { this.mail = value; } }
        public int Rodzaj { get { return this.rodzaj; } set { this.rodzaj = value; } }
        public string Tel { get { return this.tel; } set { this.tel = value; } }
        public string Fax { get { return this.fax; } set { this.fax = value; } }
        public string Nip { get { return this.nip; } set { this.nip = value; } }
        public string Pesel { get { return this.pesel; } set { this.pesel = value; } }
        public string Regon { get { return this.regon; } set { this.regon = value; } }
        public string RodzajDokumentuTozsamosci { get { return this.rodzajDokumentuTozsamosci; } set { this.rodzajDokumentuTozsamosci = value; } }
        public string NumerDokumentuTozsamosci { get { return this.numerDokumentuTozsamosci; } set { this.numerDokumentuTozsamosci = value; } }
        public string NumerKonta { get { return this.numerKonta; } set { this.numerKonta = value; } }
        public string NumerRejestruSadowego { get { return this.numerRejestruSadowego; } set { this.numerRejestruSadowego = value; } }
        public string NumerSwift { get { return this.numerSwift; } set { this.numerSwift = value; } }
        public string Opis { get { return this.opis; } set { this.opis = value; } }
        public string DodatkoweInformacje { get { return this.dodatkoweInformacje; } set { this.dodatkoweInformacje = value; } }
        public string Komentarz { get { return this.komentarz; } set { this.komentarz = value; } }
        public string Walidacja { get { return this.walidacja; } set { this.walidacja = value; } }

        /// <summary>
        /// Imie i nazwisko osoby, a gdy ich brak - nazwa.
        /// </summary>
        public string NazwaId
        {
            get
            {
                // Only when both parts are non-empty. With just one of them, the name is used.
                if (this.imie.Length > 0 && this.nazwisko.Length > 0)
                    return this.imie + " " + this.nazwisko;
                return this.nazwa;
            }
        }

        /// <summary>
        /// Id 0 marks an unsaved client, and every text starts as an empty string, never null.
        /// </summary>
        public Klient()
            : this(0, "", "", "", "", "", "", "", "", "", "", "", "", 0, "", "", "", "", "", "", "", "", "", "", "", "", "", "")
        {
        }

        public Klient(long id, string typ, string imie, string nazwisko, string nazwa, string ulica, string numerDomu, string numerLokalu, string kodPocztowy, string miejscowosc, string kraj, string obywatelstwo, string mail, int rodzaj, string tel, string fax, string nip, string pesel, string regon, string rodzajDokumentuTozsamosci, string numerDokumentuTozsamosci, string numerKonta, string numerRejestruSadowego, string numerSwift, string opis, string dodatkoweInformacje, string komentarz, string walidacja)
        {
            this.id = id;
            this.typ = typ;
            this.imie = imie;
            this.nazwisko = nazwisko;
            this.nazwa = nazwa;
            this.ulica = ulica;
            this.numerDomu = numerDomu;
            this.numerLokalu = numerLokalu;
            this.kodPocztowy = kodPocztowy;
            this.miejscowosc = miejscowosc;
            this.kraj = kraj;
            this.obywatelstwo = obywatelstwo;
            this.mail = mail;
            this.rodzaj = rodzaj;
            this.tel = tel;
            this.fax = fax;
            this.nip = nip;
            this.pesel = pesel;
            this.regon = regon;
            this.rodzajDokumentuTozsamosci = rodzajDokumentuTozsamosci;
            this.numerDokumentuTozsamosci = numerDokumentuTozsamosci;
            this.numerKonta = numerKonta;
            this.numerRejestruSadowego = numerRejestruSadowego;
            this.numerSwift = numerSwift;
            this.opis = opis;
            this.dodatkoweInformacje = dodatkoweInformacje;
            this.komentarz = komentarz;
            this.walidacja = walidacja;
        }

        /// <summary>
        /// Kopia; przy same=false kopia dostaje przy zapisie nowe id.
        /// </summary>
        public Klient(Klient klient, bool same)
            : this(klient.id, klient.typ, klient.imie, klient.nazwisko, klient.nazwa, klient.ulica, klient.numerDomu, klient.numerLokalu, klient.kodPocztowy, klient.miejscowosc, klient.kraj, klient.obywatelstwo, klient.mail, klient.rodzaj, klient.tel, klient.fax, klient.nip, klient.pesel, klient.regon, klient.rodzajDokumentuTozsamosci, klient.numerDokumentuTozsamosci, klient.numerKonta, klient.numerRejestruSadowego, klient.numerSwift, klient.opis, klient.dodatkoweInformacje, klient.komentarz, klient.walidacja)
        {
            // Id 0 makes the copy count as unsaved, so its first Save takes a new id from
            // OstatnieId.
            if (!same)
                this.id = 0;
        }

        public KlientArchiwum ToKlientArchiwum()
        {
            return new KlientArchiwum(this, false);
        }

        public override bool Equals(object obj)
        {
            Klient k = obj as Klient;
            // The types must match exactly, so a Klient never equals a KlientArchiwum with the
            // same id. Two unsaved clients (id 0) are equal only when they are the same object.
            return k != null && k.GetType() == this.GetType() && (k == this || (k.id == this.id && this.id != 0));
        }

        public override int GetHashCode()
        {
            // Consistent with Equals: equal clients share an id. All unsaved clients hash alike.
            return this.id.GetHashCode();
        }

        public override string ToString()
        {
            return "Id klienta: " + this.id.ToString() + "\n" + this.NazwaId + "\n" + this.ulica + " " + this.numerDomu + " " + this.numerLokalu + "\n" + this.kodPocztowy + " " + this.miejscowosc + "\nPESEL: " + this.pesel + "\nNIP: " + this.nip;
        }

        /// <summary>
        /// Nowy klient dostaje id z last; zapisany zastepuje swoj wiersz.
        /// </summary>
        public Queries Save(OstatnieId last)
        {
            // The id is taken from last and last is then advanced, so the next new client gets
            // another id. This happens when the queries are built, before they run, and a second
            // Save reuses the id.
            if (this.id == 0)
            {
                this.id = last.IdKlienta;
                last.UpdateIdKlienta();
            }
            return this.Save("Klient");
        }

        protected Queries Save(string tabela)
        {
            // REPLACE removes any row with the same key and inserts this one, so an existing
            // client is fully overwritten.
            return new Queries("REPLACE INTO " + tabela + " VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13," +
                "@p14,@p15,@p16,@p17,@p18,@p19,@p20,@p21,@p22,@p23,@p24,@p25,@p26,@p27)",
                this.id, this.typ, this.imie, this.nazwisko, this.nazwa, this.ulica, this.numerDomu, this.numerLokalu,
                this.kodPocztowy, this.miejscowosc, this.kraj, this.obywatelstwo, this.mail, this.rodzaj, this.tel, this.fax,
                this.nip, this.pesel, this.regon, this.rodzajDokumentuTozsamosci, this.numerDokumentuTozsamosci, this.numerKonta,
                this.numerRejestruSadowego, this.numerSwift, this.opis, this.dodatkoweInformacje, this.komentarz, this.walidacja);
        }

        /// <summary>
        /// A NULL text column becomes "" through ToString. A NULL id_klienta or rodzaj gives "" and
        /// Convert throws FormatException.
        /// </summary>
        public static Klient Create(MySQLDriverCS.MySQLDataReader reader)
        {
            return new Klient(
                Convert.ToInt64(reader["id_klienta"].ToString()),
                reader["typ"].ToString(),
                reader["imie"].ToString(),
                reader["nazwisko"].ToString(),
                reader["nazwa"].ToString(),
                reader["ulica"].ToString(),
                reader["numer_domu"].ToString(),
                reader["numer_lokalu"].ToString(),
                reader["kod_pocztowy"].ToString(),
                reader["miejscowosc"].ToString(),
                reader["kraj"].ToString(),
                reader["obywatelstwo"].ToString(),
                reader["mail"].ToString(),
                Convert.ToInt32(reader["rodzaj"].ToString()),
                reader["tel"].ToString(),
                reader["fax"].ToString(),
                reader["nip"].ToString(),
                reader["pesel"].ToString(),
                reader["regon"].ToString(),
                reader["rodzaj_dokumentu_tozsamosci"].ToString(),
                reader["numer_dokumentu_tozsamosci"].ToString(),
                reader["numer_konta"].ToString(),
                reader["numer_rejestru_sadowego"].ToString(),
                reader["numer_swift"].ToString(),
                reader["opis"].ToString(),
                reader["dodatkowe_informacje"].ToString(),
                reader["komentarz"].ToString(),
                reader["walidacja"].ToString());
        }

        /// <summary>
        /// Klient o danym id albo null, gdy go nie ma.
        /// </summary>
        public static Klient Create(long id)
        {
            return Create("Klient", id);
        }

        /// <summary>
        /// Klient o danym id z tabeli o kolumnach Klient albo null, gdy go nie ma.
        /// </summary>
        protected static Klient Create(string tabela, long id)
        {
            // The table must have the Klient columns. Only the first row is used, and the reader
            // is closed before returning.
            MySQLDriverCS.MySQLDataReader reader = DataBaseEx.Query("SELECT " + Kolumny + " FROM " + tabela + " WHERE id_klienta=@p0", id);
            Klient k = reader.Read() ? Create(reader) : null;
            reader.Close();
            return k;
        }
    }
}
