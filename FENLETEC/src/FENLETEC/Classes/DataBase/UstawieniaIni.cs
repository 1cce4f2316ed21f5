using System;
using System.IO;
using System.Text;
using MySql.Data.MySqlClient;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Kopia pliku ustawien rep.ini zapisana w wierszu tabeli ustawienia_ini.
    /// </summary>
    public class UstawieniaIni
    {
        private string tresc;

        /// <summary>
        /// Czyta wiersz o podanym id przez polaczenie BD.SBD; brak wiersza daje pusta tresc.
        /// </summary>
        public UstawieniaIni(int idUstIni)
        {
            BD bd = BD.SBD;
            using (MySqlConnection polaczenie = new MySqlConnection("server=" + bd.Serwer + ";uid=" + bd.Uzytkownik + ";pwd=" + bd.Haslo + ";database=" + bd.BazaDanych))
            {
                polaczenie.Open();
                MySqlCommand zapytanie = new MySqlCommand("SELECT tresc FROM ustawienia_ini WHERE id_ust_ini=@id", polaczenie);
                zapytanie.Parameters.AddWithValue("@id", idUstIni);
                tresc = Convert.ToString(zapytanie.ExecuteScalar());
            }
        }

        /// <summary>
        /// Zapisuje tresc jako plik, zastepujac istniejacy.
        /// </summary>
        public void ZapiszNaDysku(string sciezka)
        {
            File.WriteAllText(sciezka, tresc, Encoding.UTF8);
        }
    }
}
