/*
 * Holds one act's row and turns it into SQL. The constructors give a blank act with id 0, a fully
 * specified one, or a copy that either keeps the id or resets it to 0. Identity, ordering and
 * hashing all rest on the id alone, and an id of 0 means the act is not yet stored. The Save
 * overloads use that id and an OstatnieId to choose between an INSERT and an UPDATE, filling id,
 * register number and fee family from the counters in last. Only the COUNT checks touch the
 * database directly; every other statement is returned in a Queries batch for the caller to run,
 * and Create rebuilds an act from a reader row.
 */
using System;
using FENLETEC.Classes.BasicData;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    public sealed class Czynnosc : IComparable
    {
        private long id;
        private long idUslugodawcy;
        private long idZastUslugodawcy;
        private long idReferentaCzy;
        /// <summary>
        /// Copied through its own constructor in the copy constructor, so the copy never shares
        /// this object with the source.
        /// </summary>
        private NumerRepertorium numer;
        private long rodzina;
        private System.DateTime data;
        private System.DateTime znacznik;
        private string strony;
        private string tresc;
        private string potwierdzenie;
        private string faktura;
        private string uwagi;
        private string autor;
        private string komentarz;
        private StatusCzynnosci.Typ status;
        private string tytul;
        private long akt;
        private string analiza_uwagi;
        private string analiza_opis;
        private System.DateTime analiza_data;
        private long analiza_id_uslugodawcy;

        public long IdCzynnosci { get { return this.id; } set { this.id = value; } }
        public long IdUslugodawcy { get { return this.idUslugodawcy; } set { this.idUslugodawcy = value; } }
        public long IdZastUslugodawcy { get { return this.idZastUslugodawcy; } set { this.idZastUslugodawcy = value; } }
        public long IdReferentaCzynnosci { get { return this.idReferentaCzy; } set { this.idReferentaCzy = value; } }
        public NumerRepertorium NumerRepertorium { get { return this.numer; } set { this.numer = value; } }
        public long RodzinaOplat { get { return this.rodzina; } set { this.rodzina = value; } }
        /// <summary>
        /// Data and DataCzynnosci read and write the same field, so a change through either one
        /// shows in the other.
        /// </summary>
        public System.DateTime Data { get { return this.data; } set { this.data = value; } }
        public System.DateTime DataCzynnosci { get { return this.data; } set { this.data = value; } }
        public System.DateTime ZnacznikCzasu { get { return this.znacznik; } set { this.znacznik = value; } }
        public string Strony { get { return this.strony; } set { this.strony = value; } }
        public string Tresc { get { return this.tresc; } set { this.tresc = value; } }
        public string PotwierdzenieOdbioru { get { return this.potwierdzenie; } set { this.potwierdzenie = value; } }
        public string DaneFaktury { get { return this.faktura; } set { this.faktura = value; } }
        public string Uwagi { get { return this.uwagi; } set { this.uwagi = value; } }
        public string Autor { get { return this.autor; } set { this.autor = value; } }
        public string Komentarz { get { return this.komentarz; } set { this.komentarz = value; } }
        public StatusCzynnosci.Typ Status { get { return this.status; } set { this.status = value; } }
        public string Tytul { get { return this.tytul; } set { this.tytul = value; } }
        public long NumerAktu { get { return this.akt; } set { this.akt = value; } }
        public string AnalizaUwagi { get { return this.analiza_uwagi; } set { this.analiza_uwagi = value; } }
        public string AnalizaOpis { get { return this.analiza_opis; } set { this.analiza_opis = value; } }
        public System.DateTime AnalizaData { get { return this.analiza_data; } set { this.analiza_data = value; } }
        public long AnalizaUslugodawca { get { return this.analiza_id_uslugodawcy; } set { this.analiza_id_uslugodawcy = value; } }

        /// <summary>
        /// Id 0 marks the act as unsaved, so the first Save assigns a new id. Both dates and the
        /// analysis date start at the current moment, and the status starts as DZISIEJSZY.
        /// </summary>
        public Czynnosc() :
            this(0, 0, 0, 0, new NumerRepertorium(), 0, System.DateTime.Now, System.DateTime.Now, "", "", "", "", "", "", "", StatusCzynnosci.Typ.DZISIEJSZY, "", 0, "", "", System.DateTime.Now, 0)
        { }

        public Czynnosc(long id, long idUslugodawcy, long idZastUslugodawcy, long idReferentaCzy,
                        NumerRepertorium numer, long rodzina, System.DateTime data, System.DateTime znacznik,
                        string strony, string tresc, string potwierdzenie, string faktura, string uwagi, string autor,
                        string komentarz, StatusCzynnosci.Typ status, string tytul, long akt,
                        string analizaUwagi, string analizaOpis, System.DateTime analizaData, long analizaUslugodawca)
        {
            this.id = id;
            this.idUslugodawcy = idUslugodawcy;
            this.idZastUslugodawcy = idZastUslugodawcy;
            this.idReferentaCzy = idReferentaCzy;
            this.numer = numer;
            this.rodzina = rodzina;
            this.data = data;
            this.znacznik = znacznik;
            this.strony = strony;
            this.tresc = tresc;
            this.potwierdzenie = potwierdzenie;
            this.uwagi = uwagi;
            this.autor = autor;
            this.faktura = faktura;
            this.komentarz = komentarz;
            this.status = status;
            this.tytul = tytul;
            this.akt = akt;
            this.analiza_uwagi = analizaUwagi;
            this.analiza_opis = analizaOpis;
            this.analiza_data = analizaData;
            this.analiza_id_uslugodawcy = analizaUslugodawca;
        }

        /// <summary>
        /// Copies every field, with a new NumerRepertorium. When same is false the id drops to 0,
        /// so saving the copy stores a separate act, while it keeps the source's number and fee
        /// family until Save replaces them.
        /// </summary>
        public Czynnosc(Czynnosc czynnosc, bool same) :
            this(czynnosc.id, czynnosc.idUslugodawcy, czynnosc.idZastUslugodawcy, czynnosc.idReferentaCzy,
                new NumerRepertorium(czynnosc.numer), czynnosc.rodzina, czynnosc.data, czynnosc.znacznik,
                czynnosc.strony, czynnosc.tresc, czynnosc.potwierdzenie, czynnosc.faktura, czynnosc.uwagi, czynnosc.autor,
                czynnosc.komentarz, czynnosc.status, czynnosc.tytul, czynnosc.akt,
                czynnosc.analiza_uwagi, czynnosc.analiza_opis, czynnosc.analiza_data, czynnosc.analiza_id_uslugodawcy)
        {
            if (!same)
                this.id = 0;
        }

        /// <summary>
        /// The one-argument copy always produces an unsaved duplicate.
        /// </summary>
        public Czynnosc(Czynnosc czynnosc) : this(czynnosc, false) { }

        /// <summary>
        /// Orders acts by id alone, so acts with equal ids sort together whatever their other
        /// fields hold. A null or non-Czynnosc argument throws instead of returning a value.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                throw new Exception("Czynnosc: Nie zainicjowana zmienna 'obj'");
            if (!(obj is Czynnosc))
                throw new Exception("Czynnosc: Zmienna 'obj' nie jest typu 'Czynnosc'");

            Czynnosc czynnosc = (Czynnosc)obj;

            if (this.id == czynnosc.id)
                return 0;
            else if (this.id < czynnosc.id)
                return -1;
            else
                return 1;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                throw new Exception("Czynnosc: Nie zainicjowana zmienna 'obj'");
            if (!(obj is Czynnosc))
                throw new Exception("Czynnosc: Zmienna 'obj' nie jest typu 'Czynnosc'");

            Czynnosc czynnosc = (Czynnosc)obj;

            // Two acts are equal only when they share a nonzero id. Two unsaved acts, or even one
            // unsaved act compared with itself, are therefore never equal.
            if (this.id == czynnosc.id && this.id != 0)
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            try
            {
                // Convert.ToInt32 throws for an id above Int32.MaxValue, and the catch then
                // returns 0. For example, id 3000000000 hashes to 0, which still fits Equals
                // because equal acts always get the same hash.
                return Convert.ToInt32(this.id);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// An exception from Equals, for a null operand, gives true only when both operands are
        /// null, so two nulls are == and a null act never equals a stored one.
        /// </summary>
        public static bool operator ==(Czynnosc a, Czynnosc b)
        {
            try
            {
                return a.Equals(b);
            }
            catch
            {
                return (object)a == null && (object)b == null;
            }
        }

        public static bool operator !=(Czynnosc a, Czynnosc b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            // Dates are printed as day-month-year without the time, and the analysis fields are
            // left out of the text.
            return
                "Dane czynności:\n\n" +
                "Id czynności: " + this.id.ToString() + "\n" +
                "Id usługodawcy: " + this.idUslugodawcy.ToString() + "\n" +
                "Id zastępcy usługodawcy: " + this.idZastUslugodawcy.ToString() + "\n" +
                "Id referenta czynnosci: " + this.idReferentaCzy.ToString() + "\n" +
                "Numer repertorium: " + this.numer + "\n" +
                "Rodzina opłat: " + this.rodzina.ToString() + "\n" +
                "Data czynności: " + this.data.ToString("dd-MM-yyyy") + "\n" +
                "Znacznik czasu: " + this.znacznik.ToString("dd-MM-yyyy") + "\n" +
                "Strony: " + this.strony + "\n" +
                "Treść czynności: " + this.tresc + "\n" +
                "Potwierdzenie odbioru: " + this.potwierdzenie + "\n" +
                "Dane faktury: " + this.faktura + "\n" +
                "Uwagi: " + this.uwagi + "\n" +
                "Autor: " + this.autor + "\n" +
                "Komentarz: " + this.komentarz + "\n" +
                "Status: " + this.status + "\n" +
                "Tytuł: " + this.tytul + "\n" +
                "Numer aktu: " + this.akt.ToString();
        }

        /// <summary>
        /// For a new act (id 0), the id, the register number and the fee family come from last
        /// before its update methods run. A template goes to SaveAsSzablon, and
        /// UpdateNumerRepertorium is then skipped. For a known id, a COUNT query runs at once and
        /// picks an UPDATE or an INSERT.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(OstatnieId last)
        {
            try
            {
                if (this.id == 0)
                {
                    this.id = last.IdCzynnosci;
                    // The number joins the counter and the register year. If last.NumerRepertorium
                    // prints as 42 and DataRepertorium falls in 2024, the text is "42/2024". A
                    // template does not use this text, because its INSERT builds the number in
                    // SQL.
                    this.numer = new NumerRepertorium(last.NumerRepertorium.ToString() + "/" + last.DataRepertorium.Year.ToString());
                    this.rodzina = last.RodzinaOplat;
                    last.UpdateIdCzynnosci();
                    last.UpdateRodzinaOplat();
                    if (this.status == StatusCzynnosci.Typ.SZABLON)
                        return this.SaveAsSzablon();
                    else
                    {
                        last.UpdateNumerRepertorium();
                        return Save(true);
                    }
                }
                else
                {
                    if (Convert.ToInt64(FENLETEC.DB.BD.SExQueryS("SELECT COUNT(*) FROM czynnosc WHERE id_czynnosci = " + this.id.ToString())) > 0)
                    {
                        return Save(false);
                    }
                    else
                    {
                        // The id is set but has no row, so the act is inserted under its existing
                        // id and number and only takes a fresh fee family from last.
                        this.rodzina = last.RodzinaOplat;
                        last.UpdateRodzinaOplat();
                        return Save(true);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The caller supplies the fee family, and it overwrites the stored one in both branches. A
        /// new act gets its id and number from last regardless of status, so templates are not
        /// routed to SaveAsSzablon here. No fee-family counter in last is touched.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(OstatnieId last, long rodzinaOplat)
        {
            try
            {
                this.rodzina = rodzinaOplat;
                if (this.id == 0)
                {
                    this.id = last.IdCzynnosci;
                    this.numer = new NumerRepertorium(last.NumerRepertorium.ToString() + "/" + last.DataRepertorium.Year.ToString());
                    last.UpdateIdCzynnosci();
                    last.UpdateNumerRepertorium();
                    return Save(true);
                }
                else
                {
                    if (Convert.ToInt64(FENLETEC.DB.BD.SExQueryS("SELECT COUNT(*) FROM czynnosc WHERE id_czynnosci = " + this.id.ToString())) > 0)
                    {
                        return Save(false);
                    }
                    else
                    {
                        // An id with no row is inserted as it stands, with nothing taken from
                        // last.
                        return Save(true);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The caller supplies the register number as text, and it replaces the act's number only
        /// when the act is new. For a nonzero id the method goes straight to an UPDATE without
        /// checking that a row exists. UpdateNumerRepertorium is not called in either branch.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(OstatnieId last, string numerRepertorium)
        {
            try
            {
                if (this.id == 0)
                {
                    this.id = last.IdCzynnosci;
                    this.numer = new NumerRepertorium(numerRepertorium);
                    this.rodzina = last.RodzinaOplat;
                    last.UpdateIdCzynnosci();
                    last.UpdateRodzinaOplat();
                    return Save(true);
                }
                else
                {
                    return Save(false);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Builds a one-statement batch. The INSERT names no columns, so its values must follow the
        /// table's column order, and the field order here matches the constructor's parameter
        /// order. The UPDATE writes every column except the id and finds the row by id_czynnosci.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(bool insert)
        {
            if (insert)
            {
                return new FENLETEC.DataBase.Queries(
                        "INSERT INTO Czynnosc VALUES ('" +
                        this.id.ToString() + "','" +
                        this.idUslugodawcy.ToString() + "','" +
                        this.idZastUslugodawcy.ToString() + "','" +
                        this.idReferentaCzy.ToString() + "','" +
                        Convertions.StringToMysqlString(this.numer.ToString(true)) + "','" +
                        this.rodzina.ToString() + "','" +
                        Convertions.DateRToM(this.data) + "','" +
                        Convertions.DateRToM(this.znacznik) + "','" +
                        Convertions.StringToMysqlString(this.strony) + "','" +
                        Convertions.StringToMysqlString(this.tresc) + "','" +
                        Convertions.StringToMysqlString(this.potwierdzenie) + "','" +
                        Convertions.StringToMysqlString(this.faktura) + "','" +
                        Convertions.StringToMysqlString(this.uwagi) + "','" +
                        Convertions.StringToMysqlString(this.autor) + "','" +
                        Convertions.StringToMysqlString(this.komentarz) + "','" +
                        this.status.ToString() + "','" +
                        Convertions.StringToMysqlString(this.tytul) + "','" +
                        this.akt.ToString() + "','" +
                        Convertions.StringToMysqlString(this.analiza_uwagi) + "','" +
                        Convertions.StringToMysqlString(this.analiza_opis) + "','" +
                        Convertions.DateRToM(this.analiza_data) + "','" +
                        this.analiza_id_uslugodawcy.ToString() + "')");
            }
            else
            {
                // These column names have to match the ones Create reads, or a saved act would
                // come back with fields swapped or missing.
                return new FENLETEC.DataBase.Queries(
                    "UPDATE Czynnosc SET " +
                        "id_uslugodawcy='" + this.idUslugodawcy.ToString() + "', " +
                        "id_zast_not='" + this.idZastUslugodawcy.ToString() + "', " +
                        "id_ref_czy='" + this.idReferentaCzy.ToString() + "', " +
                        "numer_repertorium='" + Convertions.StringToMysqlString(this.numer.ToString(true)) + "', " +
                        "rodzina_oplat='" + this.rodzina.ToString() + "', " +
                        "data='" + Convertions.DateRToM(this.data) + "', " +
                        "znacznik_czasu='" + Convertions.DateRToM(this.znacznik) + "', " +
                        "strony='" + Convertions.StringToMysqlString(this.strony) + "', " +
                        "tresc='" + Convertions.StringToMysqlString(this.tresc) + "', " +
                        "potwierdzenie_odbioru='" + Convertions.StringToMysqlString(this.potwierdzenie) + "', " +
                        "dane_faktury='" + Convertions.StringToMysqlString(this.faktura) + "', " +
                        "uwagi='" + Convertions.StringToMysqlString(this.uwagi) + "', " +
                        "autor='" + Convertions.StringToMysqlString(this.autor) + "', " +
                        "komentarz='" + Convertions.StringToMysqlString(this.komentarz) + "', " +
                        "status='" + this.status.ToString() + "', " +
                        "tytul='" + Convertions.StringToMysqlString(this.tytul) + "', " +
                        "numer_aktu='" + this.akt.ToString() + "', " +
                     "analiza_uwagi='" + Convertions.StringToMysqlString(this.analiza_uwagi) + "', " +
                     "analiza_opis='" + Convertions.StringToMysqlString(this.analiza_opis) + "', " +
                     "analiza_data='" + Convertions.DateRToM(this.analiza_data) + "', " +
                     "analiza_id_uslugodawcy='" + this.analiza_id_uslugodawcy.ToString() + "' " +
                     "WHERE id_czynnosci='" + this.id.ToString() + "'");
            }
        }

        /// <summary>
        /// Returns two statements that must run in order on one connection, because the INSERT
        /// reads the MySQL session variable that the first statement sets. The act's own numer
        /// field is left unchanged; the stored number is built in SQL.
        /// </summary>
        public FENLETEC.DataBase.Queries SaveAsSzablon()
        {

            FENLETEC.DataBase.Queries queries = new FENLETEC.DataBase.Queries();

            // The text after the first seven characters of the number (the length of "Szablon") is
            // padded to 12 digits, so the string MAX matches the numeric maximum. For example,
            // "Szablon3" and "Szablon12" give "000000000003" and "000000000012"; the max plus 1 is
            // 13, which yields "Szablon13". With no templates, IFNULL gives 1.
            queries.Add("SELECT @max_numer:=IFNULL(MAX(LPAD(SUBSTRING(numer_repertorium,8),12,'0'))+1,1) FROM czynnosc WHERE status='SZABLON'");

            queries.Add("INSERT INTO Czynnosc VALUES ('" +
                      this.id.ToString() + "','" +
                      this.idUslugodawcy.ToString() + "','" +
                      this.idZastUslugodawcy.ToString() + "','" +
                      this.idReferentaCzy.ToString() + "',CONCAT('Szablon',@max_numer),'" +
                      this.rodzina.ToString() + "','" +
                      Convertions.DateRToM(this.data) + "','" +
                      Convertions.DateRToM(this.znacznik) + "','" +
                      Convertions.StringToMysqlString(this.strony) + "','" +
                      Convertions.StringToMysqlString(this.tresc) + "','" +
                      Convertions.StringToMysqlString(this.potwierdzenie) + "','" +
                      Convertions.StringToMysqlString(this.faktura) + "','" +
                      Convertions.StringToMysqlString(this.uwagi) + "','" +
                      Convertions.StringToMysqlString(this.autor) + "','" +
                      Convertions.StringToMysqlString(this.komentarz) + "','" +
                      this.status.ToString() + "','" +
                      Convertions.StringToMysqlString(this.tytul) + "','" +
                      this.akt.ToString() + "','" +
                      Convertions.StringToMysqlString(this.analiza_uwagi) + "', '" +
                      Convertions.StringToMysqlString(this.analiza_opis) + "', '" +
                     Convertions.DateRToM(this.analiza_data) + "', '" +
                     this.analiza_id_uslugodawcy.ToString() + "' )");

            return queries;
        }

        /// <summary>
        /// Reads the reader's current row, so the caller must already have called Read. Numeric
        /// columns go through their text form before Convert.ToInt64, so any text that is not a
        /// whole number makes Create throw.
        /// </summary>
        public static Czynnosc Create(MySQLDriverCS.MySQLDataReader reader)
        {
            try
            {
                return new Czynnosc(
                Convert.ToInt64(reader["id_czynnosci"].ToString()),
                Convert.ToInt64(reader["id_uslugodawcy"].ToString()),
                Convert.ToInt64(reader["id_zast_not"].ToString()),
                Convert.ToInt64(reader["id_ref_czy"].ToString()),
                NumerRepertorium.Create(reader["numer_repertorium"].ToString()),
                Convert.ToInt64(reader["rodzina_oplat"].ToString()),
                Convertions.DateMToR(reader["data"].ToString()),
                Convertions.DateMToR(reader["znacznik_czasu"].ToString()),
                reader["strony"].ToString(),
                reader["tresc"].ToString(),
                reader["potwierdzenie_odbioru"].ToString(),
                reader["dane_faktury"].ToString(),
                reader["uwagi"].ToString(),
                reader["autor"].ToString(),
                reader["komentarz"].ToString(),
                StatusCzynnosci.Create(reader["status"].ToString()),
                reader["tytul"].ToString(),
                Convert.ToInt64(reader["numer_aktu"].ToString()),
                reader["analiza_uwagi"].ToString(),
                reader["analiza_opis"].ToString(),
                Convertions.DateMToR(reader["analiza_data"].ToString()),
                Convert.ToInt64(reader["analiza_id_uslugodawcy"].ToString()));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
