using System;
using MySQLDriverCS;
using MySqlDB;
using System.Windows.Forms;


namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Holds the counters of last-used ids from the single-row table ostatnie_id. Callers use them
    /// to assign new keys by hand.
    /// </summary>
    public class OstatnieId
    {
        uint idZarzadcy;
        uint idCzynnosci;
        uint idWlasciciela;
        uint idOsobyZarzad;
        uint idZalacznika;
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

        public uint IdCzynnosci
        {
            get { return idCzynnosci; }
            set { idCzynnosci = value; }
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

        public uint IdZalacznika
        {
            get { return idZalacznika; }
            set { idZalacznika = value; }
        }

        public uint IdDzialk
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
 

        #region Konstruktory
        
        /// <summary>
        /// Konstruktor bezparametrowy bez parametrów
        /// </summary>
        public OstatnieId()
        {
            this.idZarzadcy = 0;
            this.idCzynnosci = 0;
            this.idWlasciciela = 0;
            this.idOsobyZarzad = 0;
            this.idZalacznika = 0;
            this.idDzialki = 0;
            this.idPrzedmioty = 0;
            this.idNpUczestnika = 0;
            this.idLokalu = 0;
            this.idBudynku = 0;
            this.idObrazu = 0;
            
        }


        /// <summary>
        /// Konstruuje obiket Ostatni_id na podstawie danych z bazy MySQL,
        /// pod warunkiem, że są dostępne.
        /// </summary>
        public OstatnieId(bool poZaladowaniu)
        {
            // With false, the fields keep their C# default of 0, same as the parameterless
            // constructor.
            if (poZaladowaniu)
                this.Load();
        }

        #endregion

        /// <summary>
        /// Załadowlanie ostanio uzywanych id
        /// </summary>
        /// 
        public void Load()
        {
            string zapytanie = "";
            zapytanie = "SELECT id_zarzadcy, id_czynnosci, id_wlasciciela, id_osoby_zarzad," +
                        " id_zalacznika, id_dzialki, id_przedmiotu, id_uczestnika, id_lokalu, id_budynku, id_obrazu " +
                        "FROM ostatnie_id";
            MySQLDataReader rdr = DataBaseEx.Query(zapytanie);
            // Assumes ostatnie_id has exactly one row. With no row, the reads below throw, and
            // with several rows only the first is used.
            rdr.Read();

            // Values go through text into uint, so NULL or negative values in the table throw
            // here.
            this.idZarzadcy = System.Convert.ToUInt32(rdr["id_zarzadcy"].ToString());
            this.idCzynnosci = System.Convert.ToUInt32(rdr["id_czynnosci"].ToString());
            this.idWlasciciela = System.Convert.ToUInt32(rdr["id_wlasciciela"].ToString());
            this.idOsobyZarzad = System.Convert.ToUInt32(rdr["id_osoby_zarzad"].ToString());
            this.idZalacznika = System.Convert.ToUInt32(rdr["id_zalacznika"].ToString());
            this.idDzialki = System.Convert.ToUInt32(rdr["id_dzialki"].ToString());
            this.idPrzedmioty = System.Convert.ToUInt32(rdr["id_przedmiotu"].ToString());
            this.idNpUczestnika = System.Convert.ToUInt32(rdr["id_uczestnika"].ToString());
            this.idLokalu = System.Convert.ToUInt32(rdr["id_lokalu"].ToString());
            this.idBudynku = System.Convert.ToUInt32(rdr["id_budynku"].ToString());
            this.idObrazu = System.Convert.ToUInt32(rdr["id_obrazu"].ToString());
            
            rdr.Close();
        }

        public static uint LastIdZarzadcy()
        {
            uint idZarzadcy = 0;

            string zapytanie = "";
            zapytanie = "SELECT MAX(id_zarzadcy) FROM zarzadca";
            MySQLDataReader rdr = DataBaseEx.Query(zapytanie);
            rdr.Read();

            // On an empty zarzadca table MAX returns NULL, which becomes an empty string and makes
            // ToUInt32 throw.
            idZarzadcy = System.Convert.ToUInt32(rdr["MAX(id_zarzadcy)"].ToString());

            rdr.Close();

            return idZarzadcy;
        }

        /// <summary>
        /// Zapis ostatio uzywanych id
        /// </summary>
        public void Save()
        {
            // No WHERE clause: every row of ostatnie_id is overwritten with all eleven counters
            // held in this object. Values changed in the database since Load are lost.
            DataBaseEx.Query("UPDATE ostatnie_id " +
                     "SET id_zarzadcy = '" + this.idZarzadcy.ToString() +
                     "', id_czynnosci = '" + this.idCzynnosci.ToString() +
                     "', id_wlasciciela = '" + this.idWlasciciela.ToString() +
                     "', id_osoby_zarzad = '" + this.idOsobyZarzad.ToString() +
                     "', id_zalacznika = '" + this.idZalacznika.ToString() +
                     "', id_dzialki = '" + this.idDzialki.ToString() +
                     "', id_przedmiotu = '" + this.idPrzedmioty.ToString() +
                     "', id_uczestnika = '" + this.idNpUczestnika.ToString() +
                     "', id_lokalu = '" + this.idLokalu.ToString() +
                     "', id_budynku = '" + this.idBudynku.ToString() + 
                     "', id_obrazu = '" + this.idObrazu.ToString() + 
                     "'");
        }


        public void UpdateIdZarzadcy()
        {
           // Each UpdateId method writes a single counter to all rows. This is the narrower choice
           // when only one id was used.
           DataBaseEx.Query("UPDATE ostatnie_id "+
                      "SET id_zarzadcy = '"+this.idZarzadcy.ToString()+"'");
        }

        public void UpdateIdCzynnosci()
        {
            DataBaseEx.Query("UPDATE ostatnie_id " +
                       "SET id_czynnosci = '" + this.idCzynnosci.ToString() + "'");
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

        public void UpdateIdZalacznika()
        {
            DataBaseEx.Query("UPDATE ostatnie_id " +
                       "SET id_zalacznika = '" + this.idZalacznika.ToString() + "'");
        }

        public void UpdateIdDzialki()
        {
            DataBaseEx.Query("UPDATE ostatnie_id " +
                       "SET id_dzialki = '" + this.idDzialki.ToString() + "'");
        }

        public void UpdateIdPrzedmioty()
        {
            DataBaseEx.Query("UPDATE ostatnie_id " +
                               "SET id_przedmiotu = '" + this.idPrzedmioty.ToString() + "'");
        }

        public void UpdateIdNpUczestnika()
        {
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
