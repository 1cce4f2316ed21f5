/*
 * Holds one attachment: a file path, a comment, a byte count and the file's bytes, tied to a row
 * of the zalacznik table and to a czynnosc id. The path constructor reads a file from disk into
 * memory and leaves id at 0, meaning the attachment is not yet stored. The id constructor reads
 * the metadata through DataBaseEx and then the bytes through a separate MySqlConnection.
 * ZapiszDoBazy updates or inserts the metadata row depending on id, and in both cases then writes
 * the bytes with a parameterized UPDATE. Paths are stored with forward slashes and turned back
 * into backslashes when loaded.
 */
using System;
using System.Text;
using System.IO;
using MySQLDriverCS;
using MySql.Data.MySqlClient;
using MySql.Data;
using System.Windows.Forms;

using FENLETEC.Classes.Configuration;

namespace FENLETEC.Classes.DataBase
{
    public class Zalacznik
    {
         

        /// <summary>
        /// 0 means the attachment is not in the database: UsunZBazy then does nothing, and
        /// ZapiszDoBazy inserts a new row instead of updating.
        /// </summary>
        int id;// Zalacznika
	    int idCzynnosci;// Czynnysci, do której należy załącznik
	    string nazwa; // Nazwa Pliku
	    int rozmiar; // Rozmiar w bajtach
	    string komentarz; // Komentarz do Pliku 
	    byte[] daneBinarne; // Dane Binarne
        FileStream strumienPliku;

        public string Nazwa
        {
            get { return nazwa; }
        }

        public int Rozmiar
        {
            get { return rozmiar; }
        }

        public string Komentarz
        {
            get { return komentarz; }
        }


        /// <summary>
        /// Konstruktor załącznika - przydatny, jak wskawuje się nowy załącznik (Tworzy obiekt załącznika na bazie zadanej ścieżki pliku)
        /// </summary>
        /// <param name="sciezka">Ścieżka pliku</param>
        public Zalacznik(string sciezka)
        {
            id = 0;
            idCzynnosci = 0;
            komentarz = "";
            // nazwa keeps the whole path as given, not just the file name, and ZapiszDoBazy stores
            // that full text.
            nazwa = sciezka;

            // FileMode.Open throws if the file does not exist; nothing catches it here, so the
            // exception leaves the constructor.
            strumienPliku = new FileStream(sciezka, FileMode.Open);

            // rozmiar also bounds every later read and write of daneBinarne, so it has to match
            // the buffer length.
            rozmiar = (int)strumienPliku.Length;
            daneBinarne = new byte[rozmiar];

            strumienPliku.Read(daneBinarne, 0, rozmiar);
            strumienPliku.Close();
        }

        /// <summary>
        /// Konstruktor załącznika - przydatny, jak chce się utworzyć załącznik na bazie danych dy bazy danyc (id)
        /// </summary>
        /// <param name="id">Identyfikator załącznika w bazie danych</param>
        public Zalacznik(int id)
        {
            string zap = "";
            // Metadata comes first through DataBaseEx; the blob column is left out here and
            // fetched over its own connection below.
            zap = "SELECT id_czynnosci, nazwa, komentarz, rozmiar FROM zalacznik WHERE id_zalacznika='"+id.ToString()+"'";
            MySQLDataReader rdr = DataBaseEx.Query(zap);

            rdr.Read();

            this.idCzynnosci = rdr.GetInt32(rdr.GetOrdinal("id_czynnosci"));
            this.nazwa = rdr["nazwa"].ToString().Replace('/','\\');
            this.komentarz = rdr["komentarz"].ToString();
            this.rozmiar = rdr.GetInt32(rdr.GetOrdinal("rozmiar"));

            rdr.Close();


            //pobrania pliku
            MySqlConnection polaczenie = new MySqlConnection();
            MySqlCommand zapytanieDB = new MySqlCommand();


            polaczenie.ConnectionString = "server="+RepertoriumConfiguration.IP+";uid=" + FENLETEC.DB.BD.DomyslnyUzytkownik + ";pwd=" + FENLETEC.DB.BD.DomyslneHaslo + ";database="+RepertoriumConfiguration.Baza;

            zap = "SELECT dane_binarne FROM zalacznik WHERE id_zalacznika='" + id.ToString() + "'";

            try
            {
                polaczenie.Open();

                zapytanieDB.Connection = polaczenie;
                zapytanieDB.CommandText = zap;
                MySqlDataReader rdrD = zapytanieDB.ExecuteReader();

                // A missing row is turned into an exception, so it reaches the same catch and
                // message as connection errors.
                if(!rdrD.HasRows)
                {
                    throw new Exception("Brak wierszy");
                }

                rdrD.Read();

                // The buffer is sized from the rozmiar column, so GetBytes copies at most that
                // many bytes from the start of the blob.
                daneBinarne = new byte[this.rozmiar];

                rdrD.GetBytes(rdrD.GetOrdinal("dane_binarne"), 0, daneBinarne, 0, this.rozmiar);
                
                rdrD.Close();
                polaczenie.Close();

                // id is set only after the bytes are read. After any failure it stays 0, so a
                // later ZapiszDoBazy inserts a new row instead of updating this one.
                this.id = id;
            }

            catch (Exception en)
            {
                             

                System.Windows.Forms.MessageBox.Show("Wystąpił błąd: " + en.Message,
                                                           "Błąd",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Error);

               
            }

            



        }

        /// <summary>
        /// FileMode.Create replaces an existing file; the first rozmiar bytes of the buffer are
        /// written.
        /// </summary>
        public void ZapiszNaDysku(string sciezka)
        {
            strumienPliku = new FileStream(sciezka, FileMode.Create);
            strumienPliku.Write(daneBinarne, 0, this.rozmiar);
            strumienPliku.Close();
        }

        public void UsunZBazy()
        {
            if (this.id != 0)
            {
                try
                {
                    DataBaseEx.Query("DELETE FROM zalacznik WHERE id_zalacznika='" + this.id.ToString() + "'");

                }

                catch (Exception en)
                {
                    System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania zalacznika:\n\n" + en.Message,
                                                          "Błąd",
                                                          MessageBoxButtons.OK,
                                                          MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Zapisuje dana w bazie - samo pole komentarz, ew. nazwa pliku
        /// albo dodaje do bazy i pobiera na podstawie danego id Czynności
        /// </summary>
        /// <param name="idCzynnosci">Id Czynnosci</param>
        public void ZapiszDoBazy(int idCzynnosci)
        {
            string zapytanie = "";


            // byl w bazie
            if (this.id != 0)
            {
                // Updates the metadata only; the bytes are written by the UPDATE that follows the
                // if.
                zapytanie = "UPDATE zalacznik " +
                            "SET nazwa = '" + MySqlHelper.EscapeString(this.nazwa.Replace('\\','/')) +
                            "', komentarz = '" + MySqlHelper.EscapeString(this.komentarz) +
                            "', rozmiar = '" + this.rozmiar.ToString() +
                            "' WHERE id_zalacznika = '" + this.id.ToString() + "'";

                DataBaseEx.Query(zapytanie);
 
            }

            else // dodaje do bazy
            {
                // New ids come from the ostatnie_id counter table, not from auto-increment. Load
                // holds the row until Save, so another client waits for the next value.
                OstatnieId oi = new OstatnieId();
                oi.Load();

                this.id = (int)oi.IdZalacznika;
                this.idCzynnosci = idCzynnosci;

                // The blob column gets an empty string here and is filled by the parameterized
                // UPDATE below, using the id just taken.
                zapytanie = "INSERT INTO zalacznik VALUES('" +
                            this.id.ToString() + "','" +
                            this.idCzynnosci.ToString() + "','" +
                            MySqlHelper.EscapeString(this.nazwa.Replace('\\','/')) + "','" +
                            MySqlHelper.EscapeString(this.komentarz) + "','" +
                            this.rozmiar.ToString() + "','')";

                DataBaseEx.Query(zapytanie);

                oi.UpdateIdZalacznika();

                oi.Save();

            }


            //polaczenie z baza

            MySqlConnection polaczenie = new MySqlConnection();
            MySqlCommand zapytanieDB = new MySqlCommand();
            

            // This connection sets charset latin2, which the reading connection in the id
            // constructor does not.
            polaczenie.ConnectionString = "server=" + RepertoriumConfiguration.IP +
                                          ";uid=" + FENLETEC.DB.BD.DomyslnyUzytkownik + ";pwd=" + FENLETEC.DB.BD.DomyslneHaslo + ";database=" + RepertoriumConfiguration.Baza +
                                          ";charset=latin2;";


            try
            {
                polaczenie.Open();

                zapytanie = "UPDATE zalacznik SET dane_binarne=?DaneBinarne WHERE id_zalacznika=?IdZalacznika";
                zapytanieDB.Connection = polaczenie;
                zapytanieDB.CommandText = zapytanie;

                // The bytes travel as a command parameter rather than inside the SQL text, so they
                // need no quoting or escaping.
                zapytanieDB.Parameters.AddWithValue("?DaneBinarne", daneBinarne);
                zapytanieDB.Parameters.AddWithValue("?IdZalacznika", this.id.ToString());

                // If this step fails after an insert, the new row keeps its empty blob, and the
                // message box is the only signal.
                zapytanieDB.ExecuteNonQuery();

                polaczenie.Close();
            }

            catch (Exception en)
            {

                System.Windows.Forms.MessageBox.Show("Wystąpił błąd: " + en.Message,
                                                            "Błąd",
                                                             MessageBoxButtons.OK,
                                                             MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Takes the id as text; null becomes an empty string, and the text is escaped before it
        /// goes into the query.
        /// </summary>
        public static void UsunZBazy(string idZalacznika)
        {
            try
            {
                DataBaseEx.Query("DELETE FROM zalacznik WHERE id_zalacznika='" + MySqlHelper.EscapeString(idZalacznika ?? "") + "'");
            }

            catch (Exception en)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania zalacznika:\n\n" + en.Message,
                                                      "Błąd",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error);
            }
        }

 
    }
}
