/*
 * Two static checks run before closing a repertory day and before closing the application. Each
 * check returns true when it finds nothing to report. Otherwise it returns false, and the out
 * message lists the repertory numbers involved. The day check reads operations for the current
 * repertory date and tests two things enabled in configuration: transaction cards and statistical
 * numbers. The application check runs a chain of SQL statements over a configured number of past
 * days. It reports operations above the value threshold that have no transaction card, with the
 * days left to issue one.
 */
using System;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.BasicData;
using MySQLDriverCS;
using System.Windows.Forms;

namespace FENLETEC.Classes.DataIntegrity
{
    /// <summary>
    /// The private constructor means no instances are created, so the class is used only through
    /// its static methods.
    /// </summary>
    public sealed class DataIntegrity
    {
        #region Constructor, Singleton

        private DataIntegrity() { }

        #endregion

        #region Public Methods

        /// <summary>
        /// The message has one section per failed check. Within a section, repertory numbers are
        /// joined by ", ", and sections are separated by a blank line.
        /// </summary>
        public static bool RepertoriumCloseDayIntegrityCheck(out string message)
        {
            message = "";
            // This value is replaced by the repertory date read at the start of the try block.
            DateTime appDateTime = DateTime.Now; //czasowo

            //sprawdz numery kart transakcji

            try
            {
                //pobierz aktualna date
                appDateTime = OstatnieId.CurrentData().DataRepertorium;
                //sprawdz czy wlaczono opcje sprawdzania kart transakcji
                if (RepertoriumConfiguration.Repertorium.KartaTransakcji.Sprawdz)
                {
                    // An operation is reported only when its DataCzynnosci equals the repertory
                    // date exactly, time of day included.
                    RepertoriumOperations glist = RepertoriumOperations.CreateGIIFOperations(true, appDateTime);
                    foreach (RepertoriumOperationData o in glist)
                        if (o.Data.DataCzynnosci == appDateTime)
                        {
                            //pozycja nie posiada zdefiniowanej karty transakcji
                            if (message.Trim().Length == 0)
                                message += "Następujące czynności repertorium nie mają przypisanych kart transakcji:\n\n" + o.Data.NumerRepertorium;
                            else
                                message += ", " + o.Data.NumerRepertorium;
                        }
                }

                //sprawdz numery statystyczne
                string statystyczne = "";
                if (RepertoriumConfiguration.Repertorium.Zestawienia.SprawdzNumeryStatystyczne)
                {
                    // The statistical-number check reads the day's operations for the same date.
                    ListaCzynnosciRepertorium dailyOps = ListaCzynnosciRepertorium.CreateMsNot(appDateTime);
                    foreach (CzynnoscRepertorium op in dailyOps)
                    {
                        // bezNumeru stays true, meaning no statistical number is assigned, unless an
                        // active kind has Numer > 1 or a special kind has IdRodzaju 2. An
                        // operation with a null or empty Rodzaje list is always reported.
                        bool bezNumeru = true;
                        // Rodzaje is filled in by this call before it is inspected, so the
                        // null-or-empty test runs on the completed list.
                        op.ComplementRodzaje();
                        if (op.Rodzaje != null && op.Rodzaje.Count > 0)
                        {
                            foreach (Rodzaj rodzaj in op.Rodzaje)
                                if ((rodzaj.Status == StatusRodzaju.Typ.AKTYWNY && rodzaj.Numer > 1) ||
                                    (rodzaj.Status == StatusRodzaju.Typ.SPECJALNY && rodzaj.IdRodzaju == 2)
                                   )
                                {
                                    bezNumeru = false;
                                    break;
                                }
                        }
                        if (bezNumeru)
                        {
                            //pozycja nie posiada nadanego numeru statystycznego
                            if (statystyczne.Trim().Length == 0)
                                statystyczne += "Następujące czynności repertorium nie mają nadanych numerów statystycznych:\n\n" + op.Dane.NumerRepertorium;
                            else
                                statystyczne += ", " + op.Dane.NumerRepertorium;
                        }

                    }
                }
                // The statistical section goes after the transaction card section, separated by a
                // blank line, or stands alone if that section is empty.
                if (statystyczne.Trim().Length > 0)
                {
                    if (message.Trim().Length == 0)
                        message = statystyczne;
                    else
                        message += "\n\n" + statystyczne;
                }

                //zwroc istnienie bledu
                if (message.Trim().Length == 0) return true;
                // The warning ends with a question, so the caller can show the message as a
                // confirmation prompt.
                message += "\n\nUWAGA: Może to prowadzić do niepoprawnego działania niektórych funkcji repertorium. Zaleca się poprawę danych i ponowne wykonanie operacji zamknięcia dnia.\n\nCzy mimo to chcesz zamknąć dzień?";
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The window runs from SprawdzDni days before now up to now. Operations qualify when their
        /// summed item value is at least the configured amount times wartosc, joined by date from
        /// kurs_euro. They are reported only if they have no karta_transakcji row.
        /// </summary>
        public static bool RepertoriumCloseApplicationIntegrityCheck(out string message)
        {
            message = "";
            DateTime appDateTime = DateTime.Now; //czasowo
            try
            {
                if (RepertoriumConfiguration.Repertorium.KartaTransakcji.Sprawdz)
                {
                    DateTime currDateTime = DateTime.Now;
                    DateTime startDateTime = currDateTime.AddDays(-RepertoriumConfiguration.Repertorium.KartaTransakcji.SprawdzDni);

                    // Five statements run in order: two drop the work tables, two rebuild them
                    // (all qualifying operations, then those without a card), and the last one
                    // selects the rows to report.
                    string[] sql ={
						"DROP TABLE IF EXISTS giiftmp",
						"DROP TABLE IF EXISTS giiftmp1",
						"CREATE TABLE giiftmp1 " + //sprawdz czynnosci z licencja powyzej wartosci licencji
						"SELECT " +
							"czynnosc.id_czynnosci, numer_repertorium, czynnosc.data, wartosc, " +
							"SUM(wartosc_przedmiotu) AS suma " +
							"FROM czynnosc " +
							"INNER JOIN oplata USING(id_czynnosci) " +
							"LEFT JOIN kurs_euro ON czynnosc.data = kurs_euro.data " +
							"WHERE czynnosc.data>='" + startDateTime.ToString("yyyy-MM-dd") + "' " +
							//DATA PROGRAMU
							"AND czynnosc.data<='" + currDateTime.ToString("yyyy-MM-dd") + "'  " +
	                        "AND (czynnosc.status='DZISIEJSZY' OR czynnosc.status='ARCHIWUM')" +
							"GROUP BY czynnosc.id_czynnosci HAVING suma >= (" +
							Convertions.ToStringMySql(RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu.ToString("F")) +
							"*wartosc)",
						"CREATE TABLE giiftmp " + //wykryj te ktore nie maja karty transakcji
						"SELECT giiftmp1.id_czynnosci FROM giiftmp1 " +
							"LEFT JOIN karta_transakcji USING(id_czynnosci) " +
							"WHERE " +
							"karta_transakcji.id_czynnosci IS NULL",
						"SELECT " +
							"numer_repertorium, giiftmp1.data " +
							"FROM giiftmp1 " +
							"INNER JOIN giiftmp ON giiftmp1.id_czynnosci " +
							" = giiftmp.id_czynnosci " +
							"LEFT JOIN karta_transakcji ON " +
							"giiftmp1.id_czynnosci = " +
							"karta_transakcji.id_czynnosci " +
							"ORDER BY giiftmp1.id_czynnosci DESC",
					};


                    try
                    {
                        // Index 4 is the position of the final SELECT in the statement array, so
                        // it is the only reader that is read.
                        MySQLDataReader[] reader = DataBaseEx.Query(sql);
                        while (reader[4].Read())
                        {
                            DateTime dt = DateTime.Parse(reader[4]["data"].ToString());
                            // Here left is (operation date + Dni − now).Days, truncated toward
                            // zero. With Dni 7 and an operation 10 days old, the result is −3,
                            // which gives "3 days ago". An operation exactly 7 days old gives
                            // −(some hours), which is 0 days, so it reads "today".
                            int left = (dt.AddDays(RepertoriumConfiguration.Repertorium.KartaTransakcji.Dni) - appDateTime).Days;
                            message += reader[4]["numer_repertorium"].ToString();
                            if (left < 0) message += " - karta transakcji powinna być wystawiona " + Math.Abs(left).ToString() + " dni temu";
                            else if (left == 0) message += " - karta transakcji powinna być wystawiona dzisiaj";
                            else message += " - pozostało " + Math.Abs(left).ToString() + " dni do wystawienia karty transakcji";
                            message += "\n";
                        }
                        reader[4].Close();
                    }
                    catch (Exception ex) { MessageBox.Show(ex.ToString()); }
                }
                //zwroc istnienie bledu
                if (message.Trim().Length == 0) return true;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
