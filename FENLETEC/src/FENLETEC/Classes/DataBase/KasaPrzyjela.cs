/*
 * Loads and stores one KP header row of Kasa_przyjela. Save only builds a parameterised query for
 * the caller to run with others, while Create reads a row by id at once.
 */
using System;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Naglowek dokumentu KP (kasa przyjela, tabela Kasa_przyjela). Nowy dokument dostaje przy
    /// Save kolejne id_kp z tabeli, zeby wpisy KP mogly sie do niego odwolac w tej samej paczce.
    /// </summary>
    public sealed class KasaPrzyjela
    {
        private long id;
        private int numer;
        private DateTime data = DateTime.Today;
        private long idKlienta;
        private string tytul = "";
        private double kwota;
        private string uwagi = "";

        public long Id { get { return this.id; } }
        public int Numer { get { return this.numer; } set { this.numer = value; } }
        public DateTime Data { get { return this.data; } set { this.data = value; } }
        public long IdKlienta { get { return this.idKlienta; } set { this.idKlienta = value; } }
        public string Tytul { get { return this.tytul; } set { this.tytul = value; } }
        public double Kwota { get { return this.kwota; } set { this.kwota = value; } }
        public string Uwagi { get { return this.uwagi; } set { this.uwagi = value; } }

        public Queries Save()
        {
            // An id of 0 marks a new document; MAX(id_kp)+1 gives 1 on an empty table, and the id
            // is kept so a later Save targets the same row.
            if (this.id == 0)
                this.id = Convert.ToInt64(DataBaseEx.QueryStr("SELECT IFNULL(MAX(id_kp),0)+1 FROM Kasa_przyjela"));
            // Without a column list, @p0 to @p6 must follow the table's column order; a row with
            // the same id_kp is overwritten, and data.Date drops the time of day.
            return new Queries("REPLACE INTO Kasa_przyjela VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                this.id, this.numer, this.data.Date, this.idKlienta, this.tytul, this.kwota, this.uwagi);
        }

        /// <summary>
        /// Dokument o danym id; pusty nowy dokument, gdy go nie ma.
        /// </summary>
        public static KasaPrzyjela Create(long id)
        {
            // If no row matches, the defaults stay (id 0, today's date, empty texts), so saving
            // the result inserts a new document.
            KasaPrzyjela k = new KasaPrzyjela();
            MySQLDriverCS.MySQLDataReader r = DataBaseEx.Query("SELECT id_kp, numer, data, id_klienta, tytul, kwota, uwagi FROM Kasa_przyjela WHERE id_kp=@p0", id);
            if (r.Read())
            {
                k.id = Convert.ToInt64(r["id_kp"].ToString());
                k.numer = Convert.ToInt32(r["numer"].ToString());
                k.data = Convertions.DateMToR(r["data"].ToString());
                k.idKlienta = Convert.ToInt64(r["id_klienta"].ToString());
                k.tytul = r["tytul"].ToString();
                // DoubleMToR accepts both a dot and a comma as the decimal separator, and an empty
                // value gives 0.
                k.kwota = Convertions.DoubleMToR(r["kwota"].ToString());
                k.uwagi = r["uwagi"].ToString();
            }
            r.Close();
            return k;
        }
    }
}
