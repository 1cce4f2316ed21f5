/*
 * Holds one invoice row and turns it into SQL. The id is set only through a constructor or by
 * Save, and a value of 0 means the invoice is not yet stored. Save(OstatnieId) fills the id from
 * the table and the number from last for a new invoice, then hands off to the private Save(bool),
 * which builds the INSERT or UPDATE batch for the caller to run. The two Create methods rebuild an
 * invoice from the reader's current row, or from the row with a given id. Equality, ordering and
 * hashing depend on the id alone.
 */
using System;

namespace FENLETEC.Classes.DataBase
{
    public sealed class Faktura : IComparable
    {
        /// <summary>
        /// The id has no public property, so it can only be set by a constructor or by Save.
        /// </summary>
        private long id;
        private string numer;
        private long idUslugodawcy;
        private long idKlienta;
        private System.DateTime dataCzynnosci;
        private System.DateTime dataFaktury;
        private System.DateTime znacznikCzasu;
        private string formaZaplaty;


        public string NumerFaktury { get { return this.numer; } set { this.numer = value; } }
        public long IdUslugodawcy { get { return this.idUslugodawcy; } set { this.idUslugodawcy = value; } }
        public long IdKlienta { get { return this.idKlienta; } set { this.idKlienta = value; } }
        public System.DateTime DataCzynnosci { get { return this.dataCzynnosci; } set { this.dataCzynnosci = value; } }
        public System.DateTime DataFaktury { get { return this.dataFaktury; } set { this.dataFaktury = value; } }
        public System.DateTime ZnacznikCzasu { get { return this.znacznikCzasu; } set { this.znacznikCzasu = value; } }
        public string FormaZaplaty { get { return this.formaZaplaty; } set { this.formaZaplaty = value; } }

        /// <summary>
        /// The id is 0 and the number is empty, so the first Save inserts the invoice, and all
        /// three dates start at the current moment.
        /// </summary>
        public Faktura() : this(0, "", 0, 0, System.DateTime.Now, System.DateTime.Now, System.DateTime.Now, "") { }

        public Faktura(long id, string numer, long idUslugodawcy, long idKlienta, System.DateTime dataCzynnosci, System.DateTime dataFaktury, System.DateTime znacznikCzasu, string formaZaplaty)
        {
            this.id = id;
            this.numer = numer;
            this.idUslugodawcy = idUslugodawcy;
            this.idKlienta = idKlienta;
            this.dataCzynnosci = dataCzynnosci;
            this.dataFaktury = dataFaktury;
            this.znacznikCzasu = znacznikCzasu;
            this.formaZaplaty = formaZaplaty;
        }

        /// <summary>
        /// With same false, both the id and the number are cleared, so saving the copy creates a
        /// new invoice with a fresh number. All other fields are copied as they are.
        /// </summary>
        public Faktura(Faktura faktura, bool same)
        {
            if (same)
            {
                this.id = faktura.id;
                this.numer = faktura.numer;
            }
            else
            {
                this.id = 0;
                this.numer = "";
            }
            this.idUslugodawcy = faktura.idUslugodawcy;
            this.idKlienta = faktura.idKlienta;
            this.dataCzynnosci = faktura.dataCzynnosci;
            this.dataFaktury = faktura.dataFaktury;
            this.znacznikCzasu = faktura.znacznikCzasu;
            this.formaZaplaty = faktura.formaZaplaty;
        }

        public Faktura(Faktura faktura) : this(faktura, false) { }

        /// <summary>
        /// Orders invoices by id only. A null or non-Faktura argument throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                throw new Exception("Faktura: Nie zainicjowana zmienna 'obj'");
            if (!(obj is Faktura))
                throw new Exception("Faktura: Zmienna 'obj' nie jest typu 'Faktura'");

            Faktura faktura = (Faktura)obj;

            if (this.id == faktura.id)
                return 0;
            else if (this.id < faktura.id)
                return -1;
            else
                return 1;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                throw new Exception("Faktura: Nie zainicjowana zmienna 'obj'");
            if (!(obj is Faktura))
                throw new Exception("Faktura: Zmienna 'obj' nie jest typu 'Faktura'");

            Faktura faktura = (Faktura)obj;

            // Equal only for a shared nonzero id, so two unsaved invoices, or an unsaved invoice
            // and itself, never compare equal.
            if (this.id == faktura.id && this.id != 0)
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            try
            {
                // An id above Int32.MaxValue makes the conversion throw, and the hash falls back
                // to 0. Equal invoices still hash alike.
                return Convert.ToInt32(this.id);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// An exception from Equals, for a null operand, gives true only when both operands are
        /// null, so null == null holds and a null invoice never equals a stored one.
        /// </summary>
        public static bool operator ==(Faktura a, Faktura b)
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

        public static bool operator !=(Faktura a, Faktura b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            // Dates are shown as day-month-year, without the time of day.
            return
                "Dane faktury:\n\n" +
                "Id faktury: " + this.id.ToString() + "\n" +
                "Numer faktury: " + this.numer + "\n" +
                "Id usługodawcy: " + this.idUslugodawcy.ToString() + "\n" +
                "Id klienta: " + this.idKlienta.ToString() + "\n" +
                "Data czynności notarialnej: " + this.dataCzynnosci.ToString("dd-MM-yyyy") + "\n" +
                "Data faktury: " + this.dataFaktury.ToString("dd-MM-yyyy") + "\n" +
                "Znacznik czasu faktury: " + this.znacznikCzasu.ToString("dd-MM-yyyy") + "\n" +
                "Forma zapłaty: " + this.formaZaplaty;
        }

        /// <summary>
        /// For a new invoice the next id is taken from the table and the number is built from the
        /// counter and the register year. For example, counter 15 and year 2024 give "15/2024". The
        /// counter in last is advanced now, before the returned query has run, so a second save
        /// updates the same invoice.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(OstatnieId last)
        {
            if (this.id == 0)
            {
                // This query runs at once, outside the returned batch. With ids up to 41 stored
                // the new id is 42, and an empty table gives 1 through IFNULL.
                this.id = Convert.ToInt64(DataBaseEx.QueryStr("SELECT IFNULL(MAX(id_faktury),0)+1 FROM Faktura"));
                this.numer = last.NumerFaktury + "/" + last.DataRepertorium.Year.ToString();
                last.UpdateNumerFaktury();
                return Save(true);
            }
            else
            {
                return Save(false);
            }
        }

        /// <summary>
        /// Private, so callers must go through Save(OstatnieId), which fixes the id and the number
        /// first. Unlike the act's INSERT, this one names its columns, so the table's column order
        /// does not matter.
        /// </summary>
        private FENLETEC.DataBase.Queries Save(bool insert)
        {
            if (insert)
            {
                return new FENLETEC.DataBase.Queries(
                    "INSERT INTO Faktura (id_faktury, numer_faktury, id_uslugodawcy, id_klienta, data_czynnosci, data_faktury, znacznik_czasu, forma_zaplaty) VALUES(" +
                    "'" + this.id.ToString() + "'," +
                    "'" + Convertions.StringToMysqlString(this.numer) + "'," +
                    "'" + this.idUslugodawcy.ToString() + "'," +
                    "'" + this.idKlienta.ToString() + "'," +
                    "'" + Convertions.DateRToM(this.dataCzynnosci) + "'," +
                    "'" + Convertions.DateRToM(this.dataFaktury) + "'," +
                    "'" + Convertions.DateRToM(this.znacznikCzasu) + "'," +
                    "'" + Convertions.StringToMysqlString(this.formaZaplaty) + "'" +
                    ")");
            }
            else
            {
                // Rewrites every column except the id, including the number, and finds the row by
                // id_faktury.
                return new FENLETEC.DataBase.Queries(
                    "UPDATE Faktura SET " +
                    "numer_faktury='" + Convertions.StringToMysqlString(this.numer) + "', " +
                    "id_uslugodawcy='" + this.idUslugodawcy.ToString() + "', " +
                    "id_klienta='" + this.idKlienta.ToString() + "', " +
                    "data_czynnosci='" + Convertions.DateRToM(this.dataCzynnosci) + "', " +
                    "data_faktury='" + Convertions.DateRToM(this.dataFaktury) + "', " +
                    "znacznik_czasu='" + Convertions.DateRToM(this.znacznikCzasu) + "', " +
                    "forma_zaplaty='" + Convertions.StringToMysqlString(this.formaZaplaty) + "' " +
                    "WHERE id_faktury='" + this.id.ToString() + "'");
            }
        }


        /// <summary>
        /// Reads the reader's current row. The caller must have called Read on it and stays
        /// responsible for closing it.
        /// </summary>
        public static Faktura Create(MySQLDriverCS.MySQLDataReader reader)
        {
            try
            {
                return new Faktura(
                    Convert.ToInt64(reader["id_faktury"].ToString()),
                    reader["numer_faktury"].ToString(),
                    Convert.ToInt64(reader["id_uslugodawcy"].ToString()),
                    Convert.ToInt64(reader["id_klienta"].ToString()),
                    Convertions.DateMToR(reader["data_czynnosci"].ToString()),
                    Convertions.DateMToR(reader["data_faktury"].ToString()),
                    Convertions.DateMToR(reader["znacznik_czasu"].ToString()),
                    reader["forma_zaplaty"].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads the invoice row; an unknown id throws.
        /// </summary>
        public static Faktura Create(long id)
        {
            MySQLDriverCS.MySQLDataReader reader = null;
            try
            {
                reader = DataBaseEx.Query(
                    "SELECT id_faktury, numer_faktury, id_uslugodawcy, id_klienta, " +
                    "data_czynnosci, data_faktury, znacznik_czasu, forma_zaplaty " +
                    "FROM Faktura WHERE id_faktury='" + id.ToString() + "'");
                reader.Read();
                return Create(reader);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The finally block closes the reader whether Create returns or throws.
                if (reader != null)
                    reader.Close();
            }
        }
    }
}
