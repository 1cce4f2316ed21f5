/*
 * Reads and writes the kurs_euro table, which holds one row per date with a table number, the
 * date, a euro rate in wartosc and a dollar rate in usd. The date constructor loads one row into
 * an instance. The static methods read the earliest date, the latest date and the row count,
 * return one day's rate, and build a month DataTable for viewing and editing rates. They also
 * write edited rates back, insert and delete rows, and pad the missing days up to today with zero
 * rows. Queries are SQL text built by concatenation, with dates written as yyyy-MM-dd, and are run
 * through DataBaseEx. Most static methods catch errors and show a MessageBox, but LoadKursy,
 * SaveKursy, DodajDoBazy and the query in Kurs let exceptions through.
 */
using System;
using MySQLDriverCS;
using System.Windows.Forms;
using System.Data;



namespace FENLETEC.Classes.DataBase
{
    public class KursEuro
    {
        /// <summary>
        /// -1 marks an instance with no loaded row: the default constructor sets it, and so does
        /// the date constructor when no row matches.
        /// </summary>
        private int nrTabeliMBP;
        private DateTime dataKursu;
        private double wartoscEURO;
        private double wartoscUSD;

        public int NrTabeliMBP
        {
            get { return nrTabeliMBP; }
            set { nrTabeliMBP = value; }
        }
        
        public DateTime DataKursu
        {
            get { return dataKursu; }
            set { dataKursu = value; }
        }

        public double WartoscEURO
        {
            get { return wartoscEURO; }
            set { wartoscEURO = value; }
        }

        public double WartoscUSD
        {
            get { return wartoscUSD; }
            set { wartoscUSD = value; }
        }


        // Konstruktory 

        public KursEuro()
        {
            this.nrTabeliMBP = -1;
            // new DateTime() is DateTime.MinValue, the first day of year 1, which is also what
            // MinData and MaxData return when they find nothing.
            this.dataKursu = new DateTime();
            this.wartoscEURO = 0.0;
            this.wartoscUSD = 0.0;
        }

        
        /// <summary>
        /// Only the date part of the argument is used. When no row matches, only nrTabeliMBP is
        /// assigned, so the date and both rates keep their field defaults; callers can test
        /// NrTabeliMBP for -1.
        /// </summary>
        public KursEuro(DateTime data)
        {
            string zapytanie = "";
            zapytanie = "SELECT nr_tabeli, data, wartosc, usd " +
                        "FROM kurs_euro WHERE data='" + data.Date.ToString("yyyy-MM-dd") + "'";

            MySQLDataReader rdr = DataBaseEx.Query(zapytanie);

            if(rdr.Read())
            {
                // Every column is read as text and converted: the table number with
                // Convert.ToInt32, the date with DateTime.Parse under the current culture, and
                // both rates through Convertions.DoubleMToR.
                this.nrTabeliMBP = System.Convert.ToInt32(rdr["nr_tabeli"].ToString());
                this.dataKursu = DateTime.Parse(rdr["data"].ToString());
                this.wartoscUSD = Convertions.DoubleMToR(rdr["usd"].ToString());
                this.wartoscEURO = Convertions.DoubleMToR(rdr["wartosc"].ToString());
            }

            else
            {
                this.nrTabeliMBP = -1;
            }

            rdr.Close();

        }



        // operacje tabeli - kursy.sql

        // Zmiana kursu euro

        /// <summary>
        /// Zmienia kurs euro dla zadenej daty
        /// </summary>
        /// <param name="data">Dat kursu</param>
        /// <param name="wartosc">Wartosc do zmiany</param>
        public static void ZmienKurs(DateTime data, double wartosc)
        {
            try
            {
                // Only wartosc changes; usd keeps its value. Every row with that date is updated.
                // The rate passes through wartosc.ToString() in the current culture before
                // Convertions.ToStringMySql formats it for SQL.
                DataBaseEx.Query("UPDATE kurs_euro " +
                            "SET wartosc = '" + Convertions.ToStringMySql(wartosc.ToString()) +
                            "' WHERE data ='" + data.Date.ToString("yyyy-MM-dd") + "'");
            }

            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + err.Message,
                                                      "Błąd",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error);
            }
        }

        // Min data

        /// <summary>
        /// Pobiera daty pierwszej pozycji w tabeli
        /// </summary>
        /// <returns>Data pierszego wpisu - jak tallbela pusta - to 1.1.1</returns>
        public static DateTime MinData()
        {
            try
            {
                // Without an alias, the result column is named after its expression, hence the
                // "MIN(data)" index. On an empty table MIN yields NULL, the DBNull test fails, and
                // the method falls through to the year-1 value, the same value it returns after an
                // error.
                MySQLDataReader rdr = DataBaseEx.Query("SELECT MIN(data) FROM kurs_euro");

                if (rdr.Read())
                {
                    if (rdr["MIN(data)"] != DBNull.Value)
                    {
                        DateTime min = DateTime.Parse(rdr["MIN(data)"].ToString());
                        // The reader is closed before the early return; the Close after the if
                        // covers the NULL path.
                        rdr.Close();
                        return min;

                    }
                    
                }
                rdr.Close();
                
            }

            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd Wczytywania minimalnej data kursu euro:\n\n" + err.Message,
                                                          "Błąd",
                                                          MessageBoxButtons.OK,
                                                          MessageBoxIcon.Error);
            }

            return new DateTime(1, 1, 1);
            
        }
        
        // Max data

        /// <summary>
        /// Określa maxymalny rok w tabeli - przydatny do wypełniania 
        /// tabeli pustymi datami
        /// </summary>
        /// <returns>Data ostatniego wpisu</returns>
        public static DateTime MaxData()
        {
            try
            {
                // Same pattern as MinData, using MAX. WypelnijPustymi relies on the year-1 result
                // for an empty table.
                MySQLDataReader rdr = DataBaseEx.Query("SELECT MAX(data) FROM kurs_euro");

                if (rdr.Read())
                {
                    if (rdr["MAX(data)"] != DBNull.Value)
                    {
                        DateTime max = DateTime.Parse(rdr["MAX(data)"].ToString());
                        rdr.Close();
                        return max;

                    }   
                }
                rdr.Close();
            }

            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + err.Message,
                                                      "Błąd",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error);
            }


            return new DateTime(1,1,1);
             
        }


        // Pobranie liczby wpisów

        /// <summary>
        /// Zwraca liczbę wsystkich wpisów w tabeli kursy
        /// </summary>
        /// <returns>Liczba wpisów w tabeli kursu euro</returns>
        public static int LiczbaWpisow()
        {
            try
            {
                // COUNT(data) counts rows with a non-NULL date and always returns one row, 0 on an
                // empty table. A result of -1 therefore follows a failed query or conversion.
                MySQLDataReader rdr = DataBaseEx.Query("SELECT COUNT(data) FROM kurs_euro");

                if (rdr.Read())
                {   
                    int liczba = System.Convert.ToInt32(rdr["COUNT(data)"].ToString());
                    rdr.Close();
                    return liczba;
                }
            }

            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + err.Message,
                                                      "Błąd",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error);
            }


            return -1;
        }




        // wczytanie kursuw

        /// <summary>
        /// Wczytuje kursy z danego miesiąca roku
        /// </summary>
        /// <param name="data">Rok i miesiąc danej daty są brane pod uwage</param>
        /// <returns></returns>
        public static DataTable LoadKursy(DateTime data)
        {
            // The pattern yyyy-MM-% matches every day of the argument's month, whatever its day
            // part; rows come back in date order.
            MySQLDataReader rdr = DataBaseEx.Query("SELECT * FROM kurs_euro " +
                                                    "WHERE data LIKE('" + data.ToString("yyyy-MM") + "-%') ORDER BY data");
            DataTable tabKursy = new DataTable();
            // Column order is fixed because rows are filled and SaveKursy reads them by index: 2
            // is the date and 3 the euro rate.
            tabKursy.Columns.Add("Lp.");
            tabKursy.Columns.Add("Nr. Tabeli NBP");
            tabKursy.Columns.Add("Data");
            tabKursy.Columns.Add("Kurs EURO");
            tabKursy.Columns.Add(" 5000 EU w PLN");
            tabKursy.Columns.Add("10000 EU w PLN");
            tabKursy.Columns.Add("15000 EU w PLN");

            tabKursy.Columns[0].DataType = System.Type.GetType("System.Int32");
            tabKursy.Columns[0].ReadOnly = true;
            tabKursy.Columns[1].DataType = System.Type.GetType("System.Int32");
            tabKursy.Columns[1].ReadOnly = true;
            tabKursy.Columns[2].DataType = System.Type.GetType("System.DateTime");
            tabKursy.Columns[2].ReadOnly = true;
            tabKursy.Columns[3].DataType = System.Type.GetType("System.Double");
            // Only the euro rate column is editable. The three amount columns are computed once
            // while loading and are not recalculated here after an edit.
            tabKursy.Columns[3].ReadOnly = false;
            tabKursy.Columns[4].DataType = System.Type.GetType("System.Double");
            tabKursy.Columns[4].ReadOnly = true;
            tabKursy.Columns[5].DataType = System.Type.GetType("System.Double");
            tabKursy.Columns[5].ReadOnly = true;
            tabKursy.Columns[6].DataType = System.Type.GetType("System.Double");
            tabKursy.Columns[6].ReadOnly = true;

            int lp = 0;

            // Wypełnienie tabeli
            while (rdr.Read())
            {
                lp++;
                DataRow nowyWiersz = tabKursy.NewRow();
                nowyWiersz[0] = lp;
                nowyWiersz[1] = Convert.ToInt32(rdr["nr_tabeli"].ToString());
                nowyWiersz[2] = DateTime.Parse(rdr["data"].ToString());
                nowyWiersz[3] = Convertions.DoubleMToR(rdr["wartosc"].ToString());
                // The cast is needed because the row indexer returns object. Each amount is the
                // rate times a fixed euro sum, so a rate of 4.0 gives 20000, 40000 and 60000.
                nowyWiersz[4] = ((double)nowyWiersz[3]) * 5000.00;
                nowyWiersz[5] = ((double)nowyWiersz[3]) * 10000.00;
                nowyWiersz[6] = ((double)nowyWiersz[3]) * 15000.00;

                tabKursy.Rows.Add(nowyWiersz);
            }
            rdr.Close();

            return tabKursy;
        }
        
        // Pobranie kursu euro
        /// <summary>
        /// Podaje kurs euro w podanym dniu
        /// </summary>
        /// <param name="data">Dzień - z którego chcemy mieć kurs</param>
        /// <returns>Kurs euro w podany dzień</returns>
        public static decimal Kurs(DateTime data, string valuta)
        {
            // LIKE without a wildcard compares the whole date text, so it acts as equality on the
            // day; only the first matching row is read.
            DataSet ds = DataBaseEx.QueryDs("SELECT wartosc, usd FROM kurs_euro " +
                            "WHERE data LIKE('" + data.ToString("yyyy-MM-dd") + "')");


            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    decimal kurs = new decimal(0.0);
                    
                    // The test is exact and case-sensitive. "USD" selects usd (index 1); any other
                    // value, null included, selects wartosc (index 0), following the column order
                    // in the SELECT.
                    if(valuta == "USD")
                    {
                        kurs = Convert.ToDecimal(Convertions.DoubleMToR( ds.Tables[0].Rows[0][1].ToString() ) );
                    }
                    else
                    {
                        kurs = Convert.ToDecimal(Convertions.DoubleMToR( ds.Tables[0].Rows[0][0].ToString()) ) ;
                    }

                    return kurs;
                }

                catch
                {
                }
                
            }

            // Returned when no row matches and when conversion fails, since the empty catch
            // swallows the error; placeholder rows from WypelnijPustymi also yield 0.
            return 0.0m;

        }

        // Przekopiowuje dane z DataTable do bazy danyching
        /// <summary>
        /// Zapisuje kurs euro do bazy danych
        /// </summary>
        /// <param name="tabKurs">Tablica Z kursem</param>
        public static void SaveKursy(DataTable tabKurs)
        {
            string zapytanie = "";
            DataRow wiersz = tabKurs.NewRow();

            for (int i = 0; i < tabKurs.Rows.Count; i++)
            {
                wiersz = tabKurs.Rows[i];

                // Only rows with a date cell are written, matched to database rows by that date;
                // the table number and usd are not touched.
                if (wiersz[2] != DBNull.Value)
                {
                    // The comma becomes a dot, so a rate displayed as 4,1234 reaches SQL as
                    // 4.1234.
                    zapytanie = "UPDATE kurs_euro " +
                                    "SET wartosc = '" + wiersz[3].ToString().Replace(',', '.') +
                                    "' WHERE data LIKE('" + ((DateTime)wiersz[2]).ToString("yyyy-MM-dd") + "') ";

                    DataBaseEx.Query(zapytanie);
                }
            }


        }

        // Dodanie danych do bazy danych 

        /// <summary>
        /// Dodaje dane do bazy danych
        /// </summary>
        /// <param name="nrTab">Numer tablei</param>
        /// <param name="data">Data kursu</param>
        /// <param name="wartosc">Wartosc kursu</param>
        public static void DodajDoBazy(int nrTab, DateTime data, double wartosc, double wartoscUsd)
        {
            string zapytanie = "";

            // VALUES is positional, so the four values must follow the table's column order, taken
            // here as nr_tabeli, data, wartosc, usd.
            zapytanie = "INSERT INTO kurs_euro VALUES(" +
                        nrTab.ToString() + ",'" +
                        data.Date.ToString("yyyy-MM-dd") + "'," +
                        Convertions.ToStringMySql(wartosc)+ ", " +
                        Convertions.ToStringMySql(wartoscUsd) +
                        ")";

            DataBaseEx.Query(zapytanie);
        }


        // usunięcie z bazy danych

        /// <summary>
        /// Usuwa wpis kursu
        /// </summary>
        /// <param name="data">Data wpisu</param>
        public static void UsunZBazy(DateTime data)
        {
            try
            {
                DataBaseEx.Query("DELETE FROM kurs_euro WHERE data='" + data.Date.ToString("yyyy-MM-dd") + "'");
            }

            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + err.Message,
                                                      "Błąd",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error);
            }
        }

        // wypełnienie pustymi wpisami

        /// <summary>
        /// Wypełnienie bazy wpisami pustemi wpisami do przodu, od daty zapisanej
        /// w maxymalnej Data kursu euro
        /// </summary>
        public static void WypelnijPustymi()
        {
            // Inserts one placeholder row per day, from the day after the latest stored date up to
            // and including today. If the table is empty (MaxData gives year 1) or its latest year
            // is below the cut-off year, the start is clamped. Example: with the latest date
            // yesterday, one row is added, for today; with it today, none.
            try
            {
                DateTime dataMax = MaxData();

                if(dataMax.Year<2005)
                {
                    dataMax = new DateTime(2005, 1, 1);
                }
                //stworzymy wpisy od daty najwienszej do daty 
                DateTime dzis = DateTime.Now;
                // Stepping forward before the first insert keeps the latest stored date, or the
                // clamped day, from getting a row.
                dataMax = dataMax.AddDays(1);
                while (dataMax.Date <= dzis.Date)
                {
                    // Placeholder rows carry table number 0 and both rates 0, which is why Kurs
                    // returns 0 for days not yet filled in.
                    DataBaseEx.Query("INSERT INTO kurs_euro VALUES(0,'" + dataMax.Date.ToString("yyyy-MM-dd") + "',0,0)");
                    dataMax = dataMax.AddDays(1);
                }
            }

            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas wypełniania kursu euro pustymi:\n\n" +
                                                      err.Message,
                                                      "Błąd",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error);
            }
        }


        // zerowanie tabeli, czyscimy tabele

        /// <summary>
        /// Usuwa wszystkie wpisy z tabeli kursu
        /// </summary>
        public static void UsunWszystko()
        {
            try
            {
                // Matches every row whose table number is zero or more, placeholder rows included.
                DataBaseEx.Query("DELETE FROM `kurs_euro` WHERE `nr_tabeli`>=0");
            }

            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania kursu euro:\n\n" + err.Message,
                                                      "Błąd",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error);
            }
        }




    }
}
