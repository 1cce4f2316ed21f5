/*
 * Typed list of CzynnoscRepertorium entries, with static factories that load them from MySQL. Most
 * factories build SQL and pass the reader to the private Create. Create folds consecutive rows
 * that share the same Czynnosc data into one entry and calls Complement for every row. CreateFrom
 * with a list of ids, and CreatyByNrRep, instead resolve ids and load each one through
 * CzynnoscRepertoriumZWypisami.Create. Save collects every entry's queries into one batch, in list
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MySQLDriverCS;
using FENLETEC.Classes.CzynnosciDodatkowe;
using FENLETEC.Classes.DataBase;
using FENLETEC.DB;
using FENLETEC.Classes.Autoupdate;

namespace FENLETEC.Classes.BasicData
{
    public sealed class ListaCzynnosciRepertorium : RepertoriumOperations
    {
        // PROPERTIES
        // ----------
        public CzynnoscRepertorium this[int index]
        {
            get { return (CzynnoscRepertorium)InnerList[index]; }
            // If assigning at the index throws, for example when index equals Count, the value is
            // inserted at that index instead. An index past Count still throws from Insert.
            set {
                try
                {
                    InnerList[index] = value;
                }
                catch
                {
                    InnerList.Insert(index, value);
                }
            }
        }

        // METHODS
        // -------
        public ListaCzynnosciRepertorium()
        { 
        }

        /// <summary>
        /// Copies by runtime type. The flag same is passed only to the two subtype copy
        /// constructors, and plain entries are copied with the one-argument constructor. The order
        /// of the type tests decides which copy constructor an entry gets.
        /// </summary>
        public ListaCzynnosciRepertorium(ListaCzynnosciRepertorium lista, bool same)
        {
            foreach (CzynnoscRepertorium czynnosc in lista)
                if (czynnosc is CzynnoscRepertoriumZWypisami)
                    this.Add(new CzynnoscRepertoriumZWypisami((CzynnoscRepertoriumZWypisami)czynnosc, same));
                else if (czynnosc is WypisCzynnosciRepertorium)
                    this.Add(new WypisCzynnosciRepertorium((WypisCzynnosciRepertorium)czynnosc, same));
                else
                    this.Add(new CzynnoscRepertorium(czynnosc));
        }

        /// <summary>
        /// Deep copy with same set to false.
        /// </summary>
        public ListaCzynnosciRepertorium(ListaCzynnosciRepertorium lista)
            : this(lista, false)
        {
        }

        //---------------------------------------------------

        public int Add(CzynnoscRepertorium czynnosc)
        {
            return List.Add(czynnosc);
        }

        public void Remove(CzynnoscRepertorium czynnosc)
        {
            List.Remove(czynnosc);
        }

        public void Insert(int index, CzynnoscRepertorium czynnosc)
        {
            List.Insert(index, czynnosc);
        }

        public bool Contains(CzynnoscRepertorium czynnosc)
        {
            return List.Contains(czynnosc);
        }

        public override string ToString()
        {
            string s = "Lista czynności:\n\n";
            foreach (CzynnoscRepertorium czynnosc in InnerList)
                s += czynnosc.ToString() + "\n\n";
            return s;
        }

        //-----------------------------------------------

        public FENLETEC.DataBase.Queries Save(OstatnieId last, bool anyway)
        {
            // Each entry receives the same last and anyway and appends its own queries, so the
            // batch order follows list order.
            FENLETEC.DataBase.Queries queries = new FENLETEC.DataBase.Queries();

            foreach (CzynnoscRepertorium czynnosc in InnerList)
                queries.AddRange(czynnosc.Save(last, anyway));

            return queries;
        }



        //STATIC METHODS
        //--------------
        private static string EscapeSql(string value)
        {
            // Null passes through unchanged. Otherwise backslashes and single quotes are doubled
            // so that the value stays inside a quoted MySQL literal, e.g. O'Neil becomes O''Neil.
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// A MySQL row value (year, number). SUBSTRING_INDEX with -1 takes the text after the last
        /// '/', and casting the whole "10/2024" to UNSIGNED keeps its leading 10.
        /// </summary>
        private const string NumerKolumnySql = "(CAST(SUBSTRING_INDEX(Czynnosc.numer_repertorium,'/',-1) AS UNSIGNED),CAST(Czynnosc.numer_repertorium AS UNSIGNED))";

        /// <summary>
        /// Rok i numer jako parametry kolejne po wartosciach juz zebranych.
        /// </summary>
        private static string NumerSql(NumerRepertorium numer, List<object> wartosci)
        {
            // For "10/2024" the parts are ["10","2024"], so 2024 and then 10 are added. With an
            // empty list this returns "(@p0,@p1)", and a second call returns "(@p2,@p3)". The
            // placeholder names follow the index of each value in wartosci.
            string[] czesci = numer.ToString().Split('/');
            wartosci.Add(Convert.ToInt64(czesci[czesci.Length - 1]));
            wartosci.Add(Convert.ToInt64(czesci[0]));
            return "(@p" + (wartosci.Count - 2) + ",@p" + (wartosci.Count - 1) + ")";
        }

        /// <summary>
        /// Rows that belong to one activity must come one after another. Each time the row's
        /// Czynnosc data differs from the current entry's data, the finished entry is added and a
        /// new one is started. The first row never closes an entry. Complement merges the optional
        /// fee, client and type data that the flags ask for.
        /// </summary>
        private static ListaCzynnosciRepertorium Create(MySQLDataReader reader, bool InitializeOplaty, bool InitializeKlienci, bool InitializeRodzajow)
        {
            try
            {
                ListaCzynnosciRepertorium list = new ListaCzynnosciRepertorium();

                CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();
                bool firstLoop = true;

                while (reader.Read())
                {
                    // Jesli jest to nowa czynnosc, to poprzednia dodaj do listy i stworz nowa.
                    Czynnosc dane = Czynnosc.Create(reader);
                    if (dane != czynnosc.Dane && !firstLoop)
                    {
                        list.Add(czynnosc);
                        czynnosc = new CzynnoscRepertorium();
                    }

                    // Dodaj kolejne dane znajdujace sie w przygotowawczym wyniku zapytania
                    czynnosc.Complement(reader, InitializeOplaty, InitializeKlienci, InitializeRodzajow);
                    firstLoop = false;
                }

                // Adds the last open entry. With an empty reader it is the untouched initial
                // entry, which is added only if its id is non-zero.
                if (czynnosc.Dane.IdCzynnosci != 0)
                    list.Add(czynnosc);

                reader.Close();

                return list;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static ListaCzynnosciRepertorium CreateFrom(long id)
        {
            try
            {
                // Returns today's and archived activities with an id greater than the given one.
                // An id of zero or less gives an empty list without a query.
                if (id > 0)
                    return Create(DataBaseEx.Query("SELECT id_czynnosci, id_uslugodawcy, id_zast_not, id_ref_czy, numer_repertorium, " +
                        "rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, " +
                        "dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, " +
                        "analiza_uwagi, analiza_opis, analiza_data, analiza_id_uslugodawcy " +
                        "FROM Czynnosc " +
                        "WHERE id_czynnosci>'" + id.ToString() + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM')"), 
                        false, false, false);
                else
                    return new ListaCzynnosciRepertorium();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static ListaCzynnosciRepertorium CreateFrom(List<long> ids)
        {
            ListaCzynnosciRepertorium list = new ListaCzynnosciRepertorium();

            // Keeps the order of ids, and a duplicate id loads its activity twice. A null list
            // throws at Count.
            if (ids.Count > 0)
            {
                CzynnoscRepertoriumZWypisami czynnosc;
                foreach (long id in ids)
                {
                    czynnosc = CzynnoscRepertoriumZWypisami.Create(id);
                    list.Add(czynnosc);
                }
            }
            
            return list;
        }

        public static ListaCzynnosciRepertorium CreateMsNot(DateTime day)
        {
            try
            {
                // Matches only activities dated exactly on the given day, converted by DateRToM.
                return Create(DataBaseEx.Query("SELECT Czynnosc.id_czynnosci, id_uslugodawcy, id_zast_not, id_ref_czy, numer_repertorium, " +
                    "rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, " +
                    "dane_faktury, uwagi, autor, Czynnosc.komentarz, Czynnosc.status, tytul, numer_aktu, " +
                    "analiza_uwagi, analiza_opis, analiza_data, analiza_id_uslugodawcy " +
                    "FROM Czynnosc " +
                    "WHERE (Czynnosc.status='" + StatusCzynnosci.Typ.DZISIEJSZY + "' OR Czynnosc.status='" + StatusCzynnosci.Typ.ARCHIWUM + "') " +
                    "AND data='" + Convertions.DateRToM(day) + "'"),
                    false, false, false);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static ListaCzynnosciRepertorium CreatePowWyp(DateTime start, DateTime end)
        {
            try
            {
                // Both date bounds are exclusive. At most 20000 rows are read, and ordering by id
                // keeps each activity's rows together, as Create needs.
                return Create(DataBaseEx.Query("SELECT c.id_czynnosci, id_uslugodawcy, id_zast_not, id_ref_czy, numer_repertorium, " +
                    "rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, " +
                    "dane_faktury, uwagi, autor, c.komentarz, c.status, tytul, numer_aktu, " +
                    "analiza_uwagi, analiza_opis, analiza_data, analiza_id_uslugodawcy " +
                    "FROM powiazanie_czynnosc_wypis AS pcw " +
                    "LEFT JOIN `czynnosc` AS c ON c.id_czynnosci = pcw.id_wypisu " +
                    "WHERE c.data > '" + Convertions.DateRToM(start) + "' AND c.data < '" + Convertions.DateRToM(end) + "' " +
                    "ORDER BY c.id_czynnosci LIMIT 0, 20000 "),
                    false, false, false);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static ListaCzynnosciRepertorium CreatyByNrRep(string numery)
        {
            // Accepts comma-separated register numbers and ranges, e.g. "1/2024-3/2024, 7/2024".
            List<long> ids = getIdCzynnosciFromZakresy(numery);
            return CreateFrom(ids);
        }

        private static List<long> getIdCzynnosciFromZakresy(string zakresy)
        {
            List<long> list = new List<long>();
            list.Clear();

            // Blank items, such as those left by a trailing comma, are skipped. An item whose
            // first '-' is at position 0 is looked up as a single number.
            string[] zakres = zakresy.Split(',');
            
            foreach (string item in zakres)
            {
                if (item.Trim() != "")
                {
                    if (item.IndexOf('-') > 0)
                    {
                        // Only the first two dash-separated parts are used as the range ends.
                        string[] nrToNr = item.Split('-');

                        string idOdS = DB.BD.SExQueryS("SELECT id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE '" + EscapeSql(nrToNr[0].Trim()) + "'");
                        string idDoS = DB.BD.SExQueryS("SELECT id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE '" + EscapeSql(nrToNr[1].Trim()) + "'");


                        // If either number is not found, the range is skipped with no message.
                        if(idOdS.Length > 0 && idDoS.Length > 0)
                        {
                            // The range is taken between the two activity ids, not the register
                            // numbers. Waiting and template activities are excluded, and a
                            // reversed range shows an error box and adds nothing.
                            if (Convert.ToInt32(idOdS) <= Convert.ToInt32(idDoS))
                            {
                                DataTable repertoria = DB.BD.SExQueryDT("SELECT id_czynnosci FROM czynnosc WHERE id_czynnosci BETWEEN '" + idOdS + "' AND '" + idDoS + "' AND status NOT IN('OCZEKUJACY','SZABLON') ORDER BY id_czynnosci");

                                for (int i = 0; i < repertoria.Rows.Count; i++)
                                {
                                    list.Add(Convert.ToInt32(repertoria.Rows[i]["id_czynnosci"].ToString()));
                                }

                            }
                            else
                                System.Windows.Forms.MessageBox.Show("W wyrażeniu znajduje się nieprawidłowy zakres numerów repertorium", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        DataTable repertorium = DB.BD.SExQueryDT("SELECT id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE '" + EscapeSql(item.Trim()) + "'");

                        // Only the first matching activity is used.
                        if (repertorium.Rows.Count > 0)
                            list.Add(Convert.ToInt32(repertorium.Rows[0]["id_czynnosci"].ToString()));
                    }
                }
            }

            return list;
        }

        public static ListaCzynnosciRepertorium Create(
            bool AllDates, DateTime DateStart, DateTime DateEnd,
            bool AllNumbers, NumerRepertorium NumberStart, NumerRepertorium NumberEnd,
            bool AllSurnames, string SurnamePattern,
            bool AllForenames, string ForenamePattern,
            bool AllPesel, string PeselPattern)
        {
            try
            {
                string query = "SELECT Czynnosc.id_czynnosci, id_uslugodawcy, id_zast_not, id_ref_czy, numer_repertorium, " +
                    "rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, " +
                    "dane_faktury, uwagi, autor, Czynnosc.komentarz, Czynnosc.status, tytul, numer_aktu, " +
                    "analiza_uwagi, analiza_opis, analiza_data, analiza_id_uslugodawcy, " +
                    "Klient_archiwum.id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, " +
                    "miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, " +
                    "numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, numer_swift, " +
                    "opis, dodatkowe_informacje, Klient_archiwum.komentarz AS klient_komentarz, walidacja " +
                    "FROM Czynnosc " +
                    "INNER JOIN Powiazanie_czynnosc_klient USING(id_czynnosci) " +
                    "INNER JOIN Klient_archiwum USING(id_klienta) " +
                    "WHERE (Czynnosc.status='"+StatusCzynnosci.Typ.DZISIEJSZY+"' OR Czynnosc.status='"+StatusCzynnosci.Typ.ARCHIWUM+"') ";


                // Both date bounds are inclusive.
                if (!AllDates)
                    query += "AND Czynnosc.data>='" + Convertions.DateRToM(DateStart) + "' " +
                        "AND Czynnosc.data<='" + Convertions.DateRToM(DateEnd) + "' ";

                // Numbers "N/YYYY" are compared by year, then by N, so 9/2024 comes before 10/2024.
                List<object> numery = new List<object>();
                // Both numbers go in as parameters, added in the order in which their placeholders
                // appear in the query.
                if (!AllNumbers)
                    query += "AND " + NumerKolumnySql + ">=" + NumerSql(NumberStart, numery) + " " +
                        "AND " + NumerKolumnySql + "<=" + NumerSql(NumberEnd, numery) + " ";

                // Surname and forename are prefix matches, while PESEL matches anywhere in the
                // field.
                if (!AllSurnames)
                    query += "AND Klient_archiwum.nazwisko LIKE '" + EscapeSql(SurnamePattern) + "%' ";

                if (!AllForenames)
                    query += "AND Klient_archiwum.imie LIKE '" + EscapeSql(ForenamePattern) + "%' ";

                if (!AllPesel)
                    query += "AND Klient_archiwum.pesel LIKE '%" + EscapeSql(PeselPattern) + "%' ";


                query += "ORDER BY Klient_archiwum.nazwisko, Klient_archiwum.imie, Klient_archiwum.nazwa";

                // The rows are joined with clients, so Create is asked to fill in client data.
                return Create(DataBaseEx.Query(query, numery.ToArray()), false, true, false);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
