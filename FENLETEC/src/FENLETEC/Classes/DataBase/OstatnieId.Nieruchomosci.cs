/*
 * Holds in-memory values for nine id counters, each a uint starting at 0. For each counter there
 * is a property and an Update method that writes the current value into that counter's own column
 * of the ostatnie_id table. A caller sets the property first and then calls the matching Update
 * method; these methods only write the table and never read it back. LastIdZarzadcy works
 * separately, reading the highest id straight from the zarzadca table.
 */
using System;
using MySQLDriverCS;


namespace FENLETEC.Classes.DataBase
{
    public partial class OstatnieId
    {
        /// <summary>
        /// Each field stays 0 until set, and its Update method writes whatever value is held, 0
        /// included.
        /// </summary>
        uint idZarzadcy;
        uint idWlasciciela;
        uint idOsobyZarzad;
        uint idDzialki;
        uint idPrzedmioty;
        uint idNpUczestnika;
        uint idLokalu;
        uint idBudynku;
        uint idObrazu;

        public uint IdZarzadcy
        {
            get { return idZarzadcy; }
            set { idZarzadcy = value; }
        }

        public uint IdWlasciciela
        {
            get { return idWlasciciela; }
            set { idWlasciciela = value; }
        }

        public uint IdOsobyZarzad
        {
            get { return idOsobyZarzad; }
            set { idOsobyZarzad = value; }
        }

        public uint IdDzialki
        {
            get { return idDzialki; }
            set { idDzialki = value; }
        }

        public uint IdPrzedmioty
        {
            get { return idPrzedmioty; }
            set { idPrzedmioty = value; }
        }

        public uint IdNpUczestnika
        {
            get { return idNpUczestnika; }
            set { idNpUczestnika = value; }
        }

        public uint IdLokalu
        {
            get { return idLokalu; }
            set { idLokalu = value; }
        }

        public uint IdBudynku
        {
            get { return idBudynku; }
            set { idBudynku = value; }
        }

        public uint IdObrazu
        {
            get { return idObrazu; }
            set { idObrazu = value; }
        }
 

        /// <summary>
        /// Returns the highest id present in zarzadca, not the next free one, and does not consult
        /// ostatnie_id.
        /// </summary>
        public static uint LastIdZarzadcy()
        {
            uint idZarzadcy = 0;

            string zapytanie = "";
            zapytanie = "SELECT IFNULL(MAX(id_zarzadcy),0) AS id_zarzadcy FROM zarzadca";
            MySQLDataReader rdr = DataBaseEx.Query(zapytanie);
            // An aggregate query yields exactly one row, so the result of Read is not checked.
            rdr.Read();

            // On an empty zarzadca table MAX returns NULL, which IFNULL turns into 0.
            idZarzadcy = System.Convert.ToUInt32(rdr["id_zarzadcy"].ToString());

            rdr.Close();

            return idZarzadcy;
        }

        public void UpdateIdZarzadcy()
        {
           // The UPDATE has no WHERE clause, so every row of ostatnie_id receives the value, sent
           // as a quoted literal.
           DataBaseEx.Query("UPDATE ostatnie_id "+
                      "SET id_zarzadcy = '"+this.idZarzadcy.ToString()+"'");
        }

        public void UpdateIdWlasciciela()
        {
            DataBaseEx.Query("UPDATE ostatnie_id " +
                       "SET id_wlasciciela = '" + this.idWlasciciela.ToString() + "'");
        }

        public void UpdateIdOsobyZarzad()
        {
            DataBaseEx.Query("UPDATE ostatnie_id " +
                       "SET id_osoby_zarzad = '" + this.idOsobyZarzad.ToString() + "'");
        }

        public void UpdateIdDzialki()
        {
            DataBaseEx.Query("UPDATE ostatnie_id " +
                       "SET id_dzialki = '" + this.idDzialki.ToString() + "'");
        }

        public void UpdateIdPrzedmioty()
        {
            // The column is id_przedmiotu; it is not spelled like the property.
            DataBaseEx.Query("UPDATE ostatnie_id " +
                               "SET id_przedmiotu = '" + this.idPrzedmioty.ToString() + "'");
        }

        public void UpdateIdNpUczestnika()
        {
            // The column is id_uczestnika; it is not spelled like the property.
            DataBaseEx.Query("UPDATE ostatnie_id " +
                               "SET id_uczestnika = '" + this.idNpUczestnika.ToString() + "'");
        }

        public void UpdateIdLokalu()
        {
            DataBaseEx.Query("UPDATE ostatnie_id " +
                               "SET id_lokalu = '" + this.idLokalu.ToString() + "'");
        }

        public void UpdateIdBudynku()
        {
            DataBaseEx.Query("UPDATE ostatnie_id " +
                               "SET id_budynku = '" + this.idBudynku.ToString() + "'");
        }

        public void UpdateIdObrazu()
        {
            DataBaseEx.Query("UPDATE ostatnie_id " +
                               "SET id_obrazu = '" + this.idObrazu.ToString() + "'");
        }



    }
}
