/*
 * One KW cash-out document kept as plain settable data. A new instance starts with the date set to
 * today, an empty client, an empty title and notes, and a number and amount of 0.
 */
using System;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Dokument KW (kasa wydala) na liscie Kasa.KW.
    /// </summary>
    public class KasaWydala
    {
        private int numer;
        /// <summary>
        /// Takes the date at construction with no time part. It is not updated later.
        /// </summary>
        private DateTime data = DateTime.Today;
        private KlientKasa klient = new KlientKasa();
        private string tytul = "";
        private double kwota;
        private string uwagi = "";

        public int Numer { get { return this.numer; } set { this.numer = value; } }
        public DateTime Data { get { return this.data; } set { this.data = value; } }
        public KlientKasa Klient { get { return this.klient; } set { this.klient = value; } }
        public string Tytul { get { return this.tytul; } set { this.tytul = value; } }
        public double Kwota { get { return this.kwota; } set { this.kwota = value; } }
        public string Uwagi { get { return this.uwagi; } set { this.uwagi = value; } }
    }
}
