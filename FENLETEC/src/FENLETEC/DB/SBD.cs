/*
 * Wraps MySQL access in one class that reaches the server through either MySQLDriverCS or
 * MySql.Data, chosen by DBType. polacz builds a connection string from the server, database, user
 * and password fields, reuses a live connection whose string still matches, and otherwise opens a
 * new one; the Ex* instance methods then run commands on the connection of the selected driver.
 * The static S* methods route every call through the shared instance BD.SBD and call polacz first,
 * so SBD must be assigned before any of them is used. Parameter values are bound by position as
 * @p0, @p1 and so on, taken per query from a Queries set. CheckConnection tests credentials on its
 * own short-lived connection.
 */
using System;
using System.Windows.Forms;
using MySQLDriverCS;
using System.Data;
using FENLETEC.DataBase;


namespace FENLETEC.DB
{
    /// <summary>
    /// Selects the driver of a BD instance; MySQL is the zero member and so the default, which
    /// means the constructors without a type argument use MySQLDriverCS. polacz opens nothing for
    /// SQLite, and every command method except ExQueryDR sends any type other than MySQL down the
    /// MySql.Data path.
    /// </summary>
    public enum DBType
    {
        MySQL,
        MySQLNet,
        SQLite
    }

    /// <summary>
    /// Each instance holds at most one live connection per driver plus the settings used to build
    /// it; the instance the static methods share lives in SBD.
    /// </summary>
    public sealed class BD : IDisposable
    {
        /// <summary>
        /// Connection used when typBazy is MySQL; polacz replaces it whenever its settings changed
        /// or it is Closed or Broken.
        /// </summary>
        private MySQLDriverCS.MySQLConnection polaczenie;

        /// <summary>
        /// Connection used for MySQLNet, and by the command methods for any type other than MySQL.
        /// </summary>
        private MySql.Data.MySqlClient.MySqlConnection polaczenie2;

        private DBType typBazy;
        /// <summary>
        /// Set true only after a successful Open in polacz, and false when a connect fails or an
        /// old connection is closed for new settings; Rozlacz leaves it unchanged.
        /// </summary>
        private bool connected = false;
        /// <summary>
        /// Shared instance used by all static S* methods, which dereference it directly, so it must
        /// be assigned before the first static call or a NullReferenceException follows.
        /// </summary>
        public static BD SBD;
        private int closeTimeout = 0;
        

        /// <summary>
        /// Defaults used by the parameterless constructor; the other constructors overwrite all
        /// four before connecting, and every connection string adds the fixed port 3306.
        /// </summary>
        private string serwer = "127.0.0.1";
        private string baza_danych = "fenletec";
        private string uzytkownik = DomyslnyUzytkownik;
        private string haslo = DomyslneHaslo;

        /// <summary>The one database account of every part of the program (db/start.sh creates it).</summary>
        public const string DomyslnyUzytkownik = "fenletec";
        public const string DomyslneHaslo = "fenletec";

        public string Serwer
        {
            get { return serwer; }
            set { serwer = value; }
        }


        public string BazaDanych
        {
            get { return baza_danych; }
            set { baza_danych = value; }
        }

        public string Uzytkownik
        {
            get { return uzytkownik; }
            set { uzytkownik = value; }
        }

        public string Haslo
        {
            get { return haslo; }
            set { haslo = value; }
        }

        public bool Connected
        {
            get { return connected; }
            set { connected = value; }
        }

        public DBType TypBazy
        {
            get { return typBazy; }
            set { typBazy = value; }
        }

        /// <summary>
        /// Connects at once with the default settings and the MySQL driver; a MySQLException during
        /// the connect is shown in a message box instead of being thrown, so construction still
        /// completes.
        /// </summary>
        public BD()
        {
            this.polacz();
        }

        public BD(string serwer, string baza_danych, string uzytkownik, string haslo)
        {
            this.serwer = serwer;
            this.baza_danych = baza_danych;
            this.uzytkownik = uzytkownik;
            this.haslo = haslo;
            this.polacz();
        }

        /// <summary>
        /// typBazy is set before polacz because polacz picks its branch from it; with SQLite the
        /// instance is created without any open connection.
        /// </summary>
        public BD(DBType typBazy, string serwer, string baza_danych, string uzytkownik, string haslo)
        {
            this.serwer = serwer;
            this.baza_danych = baza_danych;
            this.uzytkownik = uzytkownik;
            this.haslo = haslo;

            this.typBazy = typBazy;

            this.polacz();
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (polaczenie!=null)
                this.Rozlacz();
        }
        #endregion

        #region Zarzadzanie polaczeniami
        /// <summary>
        /// Keeps an open or busy connection whose string matches the current settings and otherwise
        /// builds and opens a new one, so calling it repeatedly is cheap. Because every static S*
        /// method calls it first, changing Serwer, BazaDanych, Uzytkownik or Haslo on SBD takes
        /// effect on the next static call.
        /// </summary>
        public void polacz()
        {
            if (typBazy == DBType.MySQL)
            {


                //rozłączamy istniejące połączenie jak tylko takowe 
                //istnieje lub jego parametry są inne
                if (polaczenie != null)
                {
                    // Rebuilds the same string the try block below uses; if any of the four
                    // settings changed since the connection was made, the strings differ and the
                    // old connection is closed before a new one is built. The two strings must
                    // stay identical, or every call would reconnect.
                    if (polaczenie.ConnectionString != "Data Source=" + baza_danych + ";Password=" + haslo + ";" + "User ID=" + uzytkownik + ";Location=" + serwer + ";Port=3306;Extended Properties=\"\";CharSet=latin2;")
                    {
                        polaczenie.Close();
                        this.connected = false;
                    }
                    else
                    {
                        // Only Closed and Broken fall through to reopening; Open, Connecting,
                        // Executing, Fetching and any other state return and keep the existing
                        // connection.
                        switch (polaczenie.State)
                        {
                            case ConnectionState.Closed:
                                break;
                            case ConnectionState.Open:
                                return;
                            case ConnectionState.Connecting:
                                return;
                            case ConnectionState.Executing:
                                return;
                            case ConnectionState.Fetching:
                                return;
                            case ConnectionState.Broken:
                                break;
                            default:
                                return;
                        }
                    }
                }

                try
                {
                    // Only the four settings vary; the character set latin2 and port 3306 are
                    // fixed.
                    string polQuery = "Data Source=" + baza_danych + ";Password=" + haslo + ";" +
                    "User ID=" + uzytkownik + ";Location=" + serwer + ";Port=3306;Extended Properties=\"\";CharSet=latin2;";

                    polaczenie = new MySQLConnection(polQuery);
                    this.polaczenie.Open();
                    this.connected = true;
                }
                catch (MySQLException ex)
                {
                    this.connected = false;
                    // The failure is reported to the user and not rethrown; callers can read
                    // Connected, which is now false.
                    System.Windows.Forms.MessageBox.Show("Błąd połączenia z serwerem: " + ex.Message);
                }
            }
            else if (typBazy == DBType.MySQLNet)
            {
                //rozłączamy istniejące połączenie jak tylko takowe 
                //istnieje lub jego parametry są inne
                if (polaczenie2 != null)
                {
                    // Same reuse rule for MySql.Data with its own keyword format; this string must
                    // match the one built in the try block below.
                    if (polaczenie2.ConnectionString != "server=" + serwer + ";user=" + uzytkownik + ";database=" + baza_danych + ";port=3306;password=" + haslo + ";")
                    {
                        polaczenie2.Close();
                        this.connected = false;
                    }
                    else
                    {
                        switch (polaczenie2.State)
                        {
                            case ConnectionState.Closed:
                                break;
                            case ConnectionState.Open:
                                return;
                            case ConnectionState.Connecting:
                                return;
                            case ConnectionState.Executing:
                                return;
                            case ConnectionState.Fetching:
                                return;
                            case ConnectionState.Broken:
                                break;
                            default:
                                return;
                        }
                    }
                }


                try
                {
                    string polQuery = "server=" + serwer + ";user=" + uzytkownik + ";database=" + baza_danych + ";port=3306;password=" + haslo + ";";
                      

                    polaczenie2 = new MySql.Data.MySqlClient.MySqlConnection(polQuery);
                    this.polaczenie2.Open();
                    this.connected = true;
                }
                catch (MySql.Data.MySqlClient.MySqlException ex)
                {
                    this.connected = false;
                    System.Windows.Forms.MessageBox.Show("Błąd połączenia z serwerem: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Closes whichever connections exist, but only polaczenie is cleared; polaczenie2 stays in
        /// place with state Closed, and a later polacz builds a new connection in either case.
        /// </summary>
        public void Rozlacz()
        {
            if (this.polaczenie != null)
            {
                polaczenie.Close();
            }

            if (this.polaczenie2 != null)
            {
                polaczenie2.Close();
            }

            this.polaczenie = null;
        }

        public void Rozlacz(int timeout)
        {
        }
        #endregion
        //Jeżeli potrzebujemy nie skomplikowanego dostępu TYLKO DO ODCZYTU danych można skorzystać z MySqlDataReader

        #region Metody Obsługi Bazy danych
        /// <summary>
        /// Wykonywuje kwerendę
        /// </summary>
        /// <param name="kwerenda">Zapytanie w języku SQL</param>
        /// <returns>liczba wierszy, których dotyczyła kwerenda</returns>
        public int ExNonQuery(string kwerenda, params object[] wartosci)
        {

            // Binds wartosci in order, then returns the driver's affected-row count. Example:
            // ExNonQuery("UPDATE t SET a=@p0 WHERE id=@p1", 5, 7) binds @p0 to 5 and @p1 to 7. It
            // does not call polacz, so the connection must already be open, as the static wrappers
            // ensure.
            if (typBazy == DBType.MySQL)
            {
                MySQLCommand addCom = new MySQLCommand(kwerenda, this.polaczenie);
                Wiaz(addCom.Parameters, wartosci);

                return addCom.ExecuteNonQuery();
            }
            else
            {
                MySql.Data.MySqlClient.MySqlCommand addCom = new MySql.Data.MySqlClient.MySqlCommand(kwerenda, this.polaczenie2);
                Wiaz(addCom.Parameters, wartosci);
                return addCom.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Wiąże wartości z parametrami @p0, @p1... kwerendy
        /// </summary>
        private static void Wiaz(MySql.Data.MySqlClient.MySqlParameterCollection parametry, object[] wartosci)
        {
            // Names follow array position, so the placeholder number in the SQL must equal the
            // value's index; an empty array adds no parameters.
            for (int i = 0; i < wartosci.Length; i++)
                parametry.AddWithValue("@p" + i, wartosci[i]);
        }

        /// <summary>
        /// Wykonywuje kolejno kwerendy
        /// </summary>
        /// <param name="kwerendy">Zapytania w języku SQL</param>
        /// <returns>0 po pomyślnym wykonaniu kwerend</returns>
        public int ExNonQuery(Queries kwerendy)
        {

            //w każdej kwerendzie używamy tylko un połączenia
            for (int i = 0; i < kwerendy.Count; i++)
            {
                // Each query gets the values stored under its own index in Queries; an index added
                // without values yields an empty array and that query runs without parameters. The
                // row counts are discarded, and 0 is returned whenever no query throws.
                this.ExNonQuery(kwerendy[i], kwerendy.Wartosci(i));
            }
            return 0;
        }

        /// <summary>
        /// Wykonywuje kwerendę
        /// </summary>
        /// <param name="kwerenda">Zapytanie w języku SQL</param>
        /// <returns>pierwszy wiersz i pierwsza kolumna tabeli wynikowej</returns>
        public Object ExQueryScalar(string kwerenda)
        {
            // Runs without bound parameters and returns the first column of the first row as the
            // driver gives it.
            if (typBazy == DBType.MySQL)
            {
                MySQLCommand addCom = new MySQLCommand(kwerenda, this.polaczenie);
                return addCom.ExecuteScalar();
            }
            else
            {
                MySql.Data.MySqlClient.MySqlCommand addCom = new MySql.Data.MySqlClient.MySqlCommand(kwerenda, this.polaczenie2);
                return addCom.ExecuteScalar();
            }
        }

        /// <summary>
        /// Wykonywuje kwerendę
        /// </summary>
        /// <param name="kwerenda">Zapytanie w języku SQL</param>
        /// <returns>pierwsza kolumna pierwszego wiersza tabeli wynikowej jako tekst</returns>
        public string ExQueryS(string kwerenda)
        {
            // Returns an empty string when the table has no rows, which also covers a failed
            // query, since ExQueryDT hands back its table instead of throwing.
            string returnValue = "";
            DataTable dt = ExQueryDT(kwerenda);

            if (dt.Rows.Count > 0)
            {
                // A DBNull cell also yields an empty string, because DBNull.ToString returns one.
                returnValue = dt.Rows[0][0].ToString();
            }

            return returnValue;
        }

        /// <summary>
        /// Wykonywuje kolejno kwerendy
        /// </summary>
        /// <param name="queries">Zapytania w języku SQL</param>
        /// <returns>pierwsza kolumna pierwszego wiersza wyniku ostatniej kwerendy</returns>
        public string ExQueryS(Queries queries)
        {
            string returnValue = "";

          
            // Each query runs in turn and overwrites the result, so only the last query's value is
            // returned and an empty set returns an empty string; values stored in Queries are not
            // bound here.
            foreach (string q in queries)
            {
                returnValue = this.ExQueryS(q);
            }


            return returnValue;
        }

        /// <summary>
        /// Wykonywuje kwerendę
        /// </summary>
        /// <param name="kwerenda">Zapytanie w języku SQL</param>
        /// <returns>Tabela danych</returns>
        public DataTable ExQueryDT(string kwerenda)
        {
            // Any exception from Fill is caught and the table is returned as filled so far, so
            // callers never get an error from this method, only missing rows.
            DataTable zwrot = new DataTable();
            if (typBazy == DBType.MySQL)
            {
                MySQLDataAdapter mysqlDa = new MySQLDataAdapter(kwerenda, this.polaczenie);

                try
                {
                    mysqlDa.Fill(zwrot);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                MySql.Data.MySqlClient.MySqlDataAdapter mysqlDa = new MySql.Data.MySqlClient.MySqlDataAdapter(kwerenda, this.polaczenie2);
                try
                {
                    mysqlDa.Fill(zwrot);
                }
                catch (Exception)
                {
                }
            }
            return zwrot;
        }

        /// <summary>
        /// Wykonywuje kwerendę
        /// </summary>
        /// <param name="kwerenda">Zapytanie w języku SQL</param>
        /// <returns>Zbiór tabel danych</returns>
        public DataSet ExQueryDS(string kwerenda)
        {
            // Unlike ExQueryDT, exceptions from Fill reach the caller; a query that yields several
            // result sets fills several tables.
            DataSet zwrot = new DataSet();

            if (typBazy == DBType.MySQL)
            {
                MySQLDataAdapter mysqlDa = new MySQLDataAdapter(kwerenda, this.polaczenie);
                mysqlDa.Fill(zwrot);
            }
            else
            {
                MySql.Data.MySqlClient.MySqlDataAdapter mysqlDa = new MySql.Data.MySqlClient.MySqlDataAdapter(kwerenda, this.polaczenie2);
                mysqlDa.Fill(zwrot);
            }

            return zwrot;
        }

        /// <summary>
        /// Wykonywuje kwerendę
        /// </summary>
        /// <param name="kwerenda">Zapytanie w języku SQL</param>
        /// <returns>Obiekt MySQLDataReader umożliwiający dostęp po rekordzie</returns>
        public MySQLDataReader ExQueryDR(string kwerenda, params object[] wartosci)
        {
            // Always uses the MySQLDriverCS connection whatever typBazy is, so it needs polaczenie
            // opened, which polacz does only for the MySQL type.
            MySQLCommand addCom = new MySQLCommand(kwerenda, this.polaczenie);
            Wiaz(addCom.Parameters, wartosci);

            return addCom.ExecuteReaderEx();
        }
        #endregion

        #region Metody Obsługi Bazy danych STATYCZNE
        /// <summary>
        /// Each static wrapper calls polacz on SBD before delegating, so the shared connection is
        /// reopened when it closed or its settings changed.
        /// </summary>
        public static int SExNonQuery(string kwerenda)
        {
            BD.SBD.polacz();
            return BD.SBD.ExNonQuery(kwerenda);
        }

        /// <summary>
        /// Unlike the instance overload, returns the affected-row count of the last query, or 0 for
        /// an empty set.
        /// </summary>
        public static int SExNonQuery(Queries kwerendy)
        {
            BD.SBD.polacz();
            int result = 0;
            for (int i = 0; i < kwerendy.Count; i++)
            {
                result = BD.SBD.ExNonQuery(kwerendy[i], kwerendy.Wartosci(i));
            }

            return result;
        }

        public static object SExQueryScalar(string kwerenda)
        {
            BD.SBD.polacz();
            return BD.SBD.ExQueryScalar(kwerenda);
        }

        /// <summary>
        /// Gives the same result as ExQueryS on SBD, after reconnecting first.
        /// </summary>
        public static string SExQueryS(string kwerenda)
        {
            BD.SBD.polacz();
            string returnValue = "";
            DataTable dt = BD.SBD.ExQueryDT(kwerenda);

            if (dt.Rows.Count > 0)
            {
                returnValue = dt.Rows[0][0].ToString();
            }

            return returnValue;
        }

        public static DataTable SExQueryDT(string kwerenda)
        {
            BD.SBD.polacz();
            return BD.SBD.ExQueryDT(kwerenda);
        }

        public static DataSet SExQueryDS(string kwerenda)
        {
            BD.SBD.polacz();
            return BD.SBD.ExQueryDS(kwerenda);
        }

        /// <summary>
        /// Returns one DataSet per query in the same order; values stored in Queries are not bound
        /// here.
        /// </summary>
        public static DataSet[] SExQueryDSs(Queries queries)
        {
            DataSet[] returnValue = new DataSet[queries.Count];
            BD.SBD.polacz();
            for (int i = 0; i < queries.Count; i++)
            {
                returnValue[i] = BD.SBD.ExQueryDS(queries[i]);
            }

            return returnValue;
        }

        public static MySQLDataReader SExQueryDR(string kwerenda, params object[] wartosci)
        {
            BD.SBD.polacz();
            return BD.SBD.ExQueryDR(kwerenda, wartosci);
        }

        /// <summary>
        /// All readers are created on the one shared connection and returned open, each with the
        /// values Queries holds for its index.
        /// </summary>
        public static MySQLDataReader[] SExQueryDRs(Queries kwerendy)
        {
            BD.SBD.polacz();
            MySQLDataReader[] returnValue = new MySQLDataReader[kwerendy.Count];
            for (int i = 0; i < kwerendy.Count; i++)
            {
                returnValue[i] = BD.SBD.ExQueryDR(kwerendy[i], kwerendy.Wartosci(i));
            }

            return returnValue;
        }

        #region check
        /// <summary>
        /// Tests credentials with a separate MySQLDriverCS connection that is opened and closed at
        /// once, never touching SBD. Only MySQLException becomes false; any other exception reaches
        /// the caller. It sets Connection Timeout=5, while the typed overload sets 1.
        /// </summary>
        public static bool CheckConnection(string serwer, string dataBase, string user, string pass)
        {
            try
            {
                string polQuery = "Data Source=" + dataBase + ";Password=" + pass + ";" +
                "User ID=" + user + ";Location=" + serwer + ";Port=3306;Extended Properties=\"\";CharSet=latin2;Connection Timeout=5;";

                MySQLConnection polaczenie4SQL2 = new MySQLConnection(polQuery);

                polaczenie4SQL2.Open();
                polaczenie4SQL2.Close();
                return true;
            }
            catch (MySQLException)
            {
                return false;
            }
        }

        /// <summary>
        /// Same check for either driver; SQLite falls into the MySql.Data branch. For that branch a
        /// successful Open is not enough on its own: Ping must also answer.
        /// </summary>
        public static bool CheckConnection(DBType typBazy, string serwer, string dataBase, string user, string pass)
        {
            if (typBazy == DBType.MySQL)
            {
                try
                {
                    string polQuery = "Data Source=" + dataBase + ";Password=" + pass + ";" +
                    "User ID=" + user + ";Location=" + serwer + ";Port=3306;Extended Properties=\"\";CharSet=latin2;Connection Timeout=1;";

                    MySQLConnection polaczenie4SQL2 = new MySQLConnection(polQuery);

                    polaczenie4SQL2.Open();
                    polaczenie4SQL2.Close();
                    return true;
                }
                catch (MySQLException)
                {
                    return false;
                }
            }
            else
            {
                try
                {
                    string polQuery = "server=" + serwer + ";user=" + user + ";database=" + dataBase + ";port=3306;password=" + pass
                        + ";Connection Timeout=1;";

                    MySql.Data.MySqlClient.MySqlConnection polaczenie4SQLNET = new MySql.Data.MySqlClient.MySqlConnection(polQuery);
                    polaczenie4SQLNET.Open();

                    // The connection is closed on both outcomes, so each check leaves nothing open
                    // behind it.
                    if (polaczenie4SQLNET.Ping())
                    {
                        polaczenie4SQLNET.Close();
                        return true;
                    }
                    else
                    {
                        polaczenie4SQLNET.Close();
                        return false;
                    }
                        
                }
                catch (MySql.Data.MySqlClient.MySqlException)
                {
                    return false;
                }


            }


            
        }
        #endregion

        #endregion
    }
}
