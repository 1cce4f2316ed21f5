/*
 * Keeps the fee records (the database-layer Oplata, aliased below) of one czynnosc, totals their
 * amounts, saves them, and also runs period reports directly against the database. An instance is
 * filled by Create from the oplata table or from a reader, or is copied from another list. The Sum
 * methods and their string variants total one or several fields over the list. Save turns the list
 * into a query batch that also removes stored fees missing from the list. The static report
 * methods sum tax and fee columns over a date range for czynnosc rows in status ARCHIWUM or
 * DZISIEJSZY, and return unassigned fees as one combined SumyNazwy entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.BasicData;
using MySQLDriverCS;

namespace FENLETEC.Classes.BasicData
{
    using Oplata = FENLETEC.Classes.DataBase.Oplata;

    public sealed class ListaOplat : System.Collections.CollectionBase
    {
        /// <summary>
        /// Umożliwia odwołanie się do obiektu z podanym indeksem.
        /// </summary>
        public Oplata this[int index]
        {
            get { return (Oplata)this.InnerList[index]; }
            // Behaves like the ListaKlientow indexer: an out-of-range assignment falls back to
            // Insert, which appends when the index equals Count and throws otherwise.
            set
            {
                try
                {
                    this.InnerList[index] = value;
                }
                catch
                {
                    this.InnerList.Insert(index, value);
                }
            }
        }

        public ListaOplat()
        {
        }

        /// <summary>
        /// Tworzony listę oplat na podstawie listy przekazanej w parametrze.
        /// </summary>
        /// <param name="list">Lista, na podstawie której tworzony jest nowy obiekt.</param>
        /// <param name="same">Tryb pracy konstruktora, w którym:
        /// true - obiekty zostają przekopiowane,
        /// false - pól ID_XXXXX zostają utworzone na nowo.</param>
        public ListaOplat(ListaOplat list, bool same)
        {
            // Each element is rebuilt with new Oplata(p, same), so the new list holds its own
            // objects rather than the source's references; the same flag is passed through
            // unchanged.
            foreach (Oplata p in list)
            {
                this.Add(new Oplata(p, same));
            }
        }

        /// <summary>
        /// Tworzony listę oplat na podstawie listy przekazanej w parametrze.
        /// </summary>
        /// <param name="list">Lista, na podstawie której tworzony jest nowy obiekt.</param>
        public ListaOplat(ListaOplat list) : this(list, true)
        {
        }

        public int Add(Oplata oplata)
        {
            return List.Add(oplata);
        }

        public void Remove(Oplata oplata)
        {
            List.Remove(oplata);
        }

        public void Insert(int index, Oplata oplata)
        {
            List.Insert(index, oplata);
        }

        public bool Contains(Oplata oplata)
        {
            return List.Contains(oplata);
        }

        /// <summary>
        /// The nonzero test changes nothing, because adding 0 leaves the sum as it is. "F" formats
        /// with the current culture's default number of decimals, so 1200 + 350.5 becomes "1550.50"
        /// where that default is two and the separator is a dot.
        /// </summary>
        public string SumaWartosciPrzedmiotow()
        {
            double sum = 0.00;
            foreach (Oplata o in List)
            {
                if (o.WartoscPrzedmiotu != 0.00)
                    sum += o.WartoscPrzedmiotu;
            }
            return sum.ToString("F");
        }

        /// <summary>
        /// Adds OplataSadowa, OplataSkarbowa, OplataZaDrukKsiegiWieczystej,
        /// PodatekOdCzynnosciCywilnoprawnych, PodatekOdSpadkowIDarowizn, PodatekVAT and
        /// WynagrodzenieNotariusza of every fee, leaving out WartoscPrzedmiotu and
        /// WplatyNaRachunkiDysponentow. Returns the total as "F" text, the same figure that
        /// SumaOpłat returns as a double.
        /// </summary>
        public string SumaOpłatS()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                if (o.OplataSadowa != 0.00)
                    sum += o.OplataSadowa;
                if (o.OplataSkarbowa != 0.00)
                    sum += o.OplataSkarbowa;
                if (o.OplataZaDrukKsiegiWieczystej != 0.00)
                    sum += o.OplataZaDrukKsiegiWieczystej;
                if (o.PodatekOdCzynnosciCywilnoprawnych != 0.00)
                    sum += o.PodatekOdCzynnosciCywilnoprawnych;
                if (o.PodatekOdSpadkowIDarowizn != 0.00)
                    sum += o.PodatekOdSpadkowIDarowizn;
                if (o.PodatekVAT != 0.00)
                    sum += o.PodatekVAT;
                if (o.WynagrodzenieNotariusza != 0.00)
                    sum += o.WynagrodzenieNotariusza;
            }
            return sum.ToString("F");
        }

        /// <summary>
        /// Same seven-field total as SumaOpłatS, but unformatted. For example, one fee with
        /// OplataSadowa 200, WynagrodzenieNotariusza 100 and PodatekVAT 23 gives 323.
        /// </summary>
        public double SumaOpłat()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                if (o.OplataSadowa != 0.00)
                    sum += o.OplataSadowa;
                if (o.OplataSkarbowa != 0.00)
                    sum += o.OplataSkarbowa;
                if (o.OplataZaDrukKsiegiWieczystej != 0.00)
                    sum += o.OplataZaDrukKsiegiWieczystej;
                if (o.PodatekOdCzynnosciCywilnoprawnych != 0.00)
                    sum += o.PodatekOdCzynnosciCywilnoprawnych;
                if (o.PodatekOdSpadkowIDarowizn != 0.00)
                    sum += o.PodatekOdSpadkowIDarowizn;
                if (o.PodatekVAT != 0.00)
                    sum += o.PodatekVAT;
                if (o.WynagrodzenieNotariusza != 0.00)
                    sum += o.WynagrodzenieNotariusza;
            }
            return sum;
        }

        /// <summary>
        /// Each Sum method from here on totals a single field over every fee with no test, so an
        /// empty list yields 0.
        /// </summary>
        public double SumWartoscPrzedmiotu()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                sum += o.WartoscPrzedmiotu;
            }
            return sum;
        }

        public double SumPodatekOdSpadkowIDarowizn()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                sum += o.PodatekOdSpadkowIDarowizn;
            }
            return sum;
        }

        public double SumPodatekOdCzynnosciCywilnoprawnych()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                sum += o.PodatekOdCzynnosciCywilnoprawnych;
            }
            return sum;
        }

        public double SumOplataSkarbowa()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                sum += o.OplataSkarbowa;
            }
            return sum;
        }

        public double SumOplataSadowa()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                sum += o.OplataSadowa;
            }
            return sum;
        }

        public double SumOplataZaDrukKsiegiWieczystej()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                sum += o.OplataZaDrukKsiegiWieczystej;
            }
            return sum;
        }

        public double SumWynagrodzenieNotariusza()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                sum += o.WynagrodzenieNotariusza;
            }
            return sum;
        }

        public double SumPodatekVAT()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                sum += o.PodatekVAT;
            }
            return sum;
        }

        /// <summary>
        /// WplatyNaRachunkiDysponentow is summed only here; neither SumaOpłat nor SumaOpłatS
        /// includes it.
        /// </summary>
        public double SumWplatyNaRachunkiDysponentow()
        {
            double sum = 0;
            foreach (Oplata o in List)
            {
                sum += o.WplatyNaRachunkiDysponentow;
            }
            return sum;
        }

        /// <summary>
        /// Wynagrodzenie notariusza z podatkiem VAT.
        /// </summary>
        public string KwotaBrutto()
        {
            // Example: notary fees 100 and 50 with VAT 23 and 11.5 give 184.5, formatted as
            // "184.50" in a culture with two default decimals.
            return (SumWynagrodzenieNotariusza() + SumPodatekVAT()).ToString("F");
        }

        /// <summary>
        /// Razem kolumny 7+9+10+11+12+15 repertorium: wszystkie oplaty i podatki (SumaOpłatS).
        /// </summary>
        public string Razem()
        {
            return SumaOpłatS();
        }

        /// <summary>
        /// Each fee's text is followed by a blank line; an empty list returns only the heading.
        /// </summary>
        public override string ToString()
        {
            string info = "Lista opłat:\n\n";
            foreach (Oplata o in this.InnerList)
            {
                info += o.ToString() + "\n\n";
            }
            return info;
        }

        /// <summary>
        /// The DELETE starts by matching every stored fee of the czynnosc and gains one
        /// id_oplaty&lt;&gt; condition per listed fee. It is added after all save queries, so it
        /// removes only the stored rows no longer in the list. For example, fees 5 and 7 on
        /// czynnosc 12 give ...WHERE id_czynnosci='12' AND id_oplaty&lt;&gt;'5' AND
        /// id_oplaty&lt;&gt;'7'. An empty list leaves the bare WHERE, which matches every fee of
        /// that czynnosc.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(OstatnieId last, long idCzynnosci)
        {
            FENLETEC.DataBase.Queries q = new FENLETEC.DataBase.Queries();
            string delete = "DELETE FROM Oplata WHERE id_czynnosci='" + idCzynnosci.ToString() + "' ";
            foreach (Oplata oplata in this.InnerList)
            {
                // When a payer client object is present, it is saved before the fee, and its
                // IdKlienta is copied to PlatnikOS only afterwards. The fee therefore stores
                // whatever id that Save call leaves on the client.
                if (oplata.KlientPlatnikOS != null)
                {
                    q.AddRange(oplata.KlientPlatnikOS.Save(last));
                    oplata.PlatnikOS = oplata.KlientPlatnikOS.IdKlienta;
                }
                
                q.AddRange(oplata.Save(last, idCzynnosci));

                // IdOplaty is read after oplata.Save, so an id set by that call is the one
                // excluded from the DELETE.
                delete += "AND id_oplaty<>'" + oplata.IdOplaty.ToString() + "' ";
            }
            q.Add(delete);
            return q;
        }

        public static ListaOplat Create(long idCzynnosci)
        {
            try
            {
                ListaOplat l = new ListaOplat();

                // Rows come back ordered by id_oplaty; the reader is read to its end and closed
                // before the list is returned.
                MySQLDataReader reader = DataBaseEx.Query("SELECT id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, id_stawki, procent_podatku, podatek_vat, wplaty_na_rachunki_dysponentow, do_zestawienia_sd, do_zestawienia_pcc, pcc_od_s_kap, do_zestawienia_ug, do_zestawienia_os, do_zestawienia_odkw, id_klienta_do_sd, id_klienta_do_pcc, id_klienta_do_ug, id_klienta_do_os, id_klienta_do_odkw, id_klienta_pl_os FROM `oplata` WHERE id_czynnosci='" + idCzynnosci.ToString() + "' ORDER BY id_oplaty");
                while (reader.Read())
                {
                    l.Add(Oplata.Create(reader));
                }
                reader.Close();
                return l;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the caller's reader to its end and closes it; its rows must carry whatever columns
        /// Oplata.Create reads.
        /// </summary>
        public static ListaOplat Create(MySQLDataReader reader)
        {
            try
            {
                ListaOplat l = new ListaOplat();
                while (reader.Read())
                {
                    l.Add(Oplata.Create(reader));
                }
                reader.Close();
                return l;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Both dates are inclusive. A row counts only if do_zestawienia_pcc is 'Y', the tax is
        /// positive, id_klienta_do_pcc is above 0 and the czynnosc status is ARCHIWUM or
        /// DZISIEJSZY. The IF turns the NULL sum of no rows into 0.
        /// </summary>
        public static double SumaPCCZaOkres(DateTime odData, DateTime doData)
        {
            string query = "SELECT IF(SUM(podatek_od_czynnosci_cywilnoprawnych) IS NULL, 0, SUM(podatek_od_czynnosci_cywilnoprawnych)) AS sum_pcc "
                            + "FROM `czynnosc` AS c INNER JOIN oplata AS o USING(id_czynnosci) "
                            + "WHERE c.data >= '" + Convertions.DateRToM(odData) + "' AND  c.data <= '" + Convertions.DateRToM(doData) + "' "
                            + "AND o.podatek_od_czynnosci_cywilnoprawnych > 0 "
                            + "AND do_zestawienia_pcc = 'Y' AND c.status IN('ARCHIWUM','DZISIEJSZY') AND o.id_klienta_do_pcc > 0";
            // The single value the query returns is converted by DoubleMToR. Fees excluded by
            // id_klienta_do_pcc > 0 appear in SumyPCCZNieprzypisane when that id matches no klient
            // row.
            return Convertions.DoubleMToR(DB.BD.SExQueryS(query));
        }

        /// <summary>
        /// The LEFT JOIN with id_klienta IS NULL keeps fee rows whose id_klienta_do_pcc matches no
        /// klient row. Unlike SumaPCCZaOkres there is no positive-tax test, so zero-tax fees also
        /// add their repertory number. All matches fold into one SumyNazwy holding the tax total
        /// and a label ending in the comma-joined numer_repertorium values. For example, rows (12,
        /// 100.50) and (15, 20) give 120.50 with a label ending ": 12,15". The list has zero or one
        /// entries.
        /// </summary>
        public static List<SumyNazwy> SumyPCCZNieprzypisane(DateTime odData, DateTime doData)
        {
            string query = "SELECT c.numer_repertorium, o.podatek_od_czynnosci_cywilnoprawnych "
                            + "FROM `czynnosc` AS c INNER JOIN oplata AS o USING(id_czynnosci) LEFT JOIN klient AS k ON k.id_klienta = o.id_klienta_do_pcc "
                            + "WHERE c.data >= '" + Convertions.DateRToM(odData) + "' AND  c.data <= '" + Convertions.DateRToM(doData) + "' "
                            + "AND do_zestawienia_pcc = 'Y' AND c.status IN('ARCHIWUM','DZISIEJSZY') AND id_klienta IS NULL ORDER BY c.id_czynnosci";
            DataTable dtKlienty = DB.BD.SExQueryDT(query);
            if (dtKlienty.Rows.Count > 0)
            {
                List<SumyNazwy> l = new List<SumyNazwy>(dtKlienty.Rows.Count);
                double sumaKlienta = 0;
                string czynnosci = "czynności z oplatami bez przypisanego urzędu: ";
                foreach (DataRow dr in dtKlienty.Rows)
                {
                    czynnosci += dr[0].ToString() + ",";
                    sumaKlienta += Convertions.DoubleMToR(dr[1].ToString());
                }
                // Drops the trailing comma left by the loop; the loop ran at least once, so there
                // is always one to drop.
                czynnosci = czynnosci.Remove(czynnosci.Length - 1);
                l.Add(new SumyNazwy(sumaKlienta, czynnosci));

                return l;
            }
            return new List<SumyNazwy>(0);
        }

        /// <summary>
        /// Same filters and NULL-to-0 handling as SumaPCCZaOkres, applied to
        /// podatek_od_spadkow_i_darowizn, do_zestawienia_sd and id_klienta_do_sd.
        /// </summary>
        public static double SumaSDZaOkres(DateTime odData, DateTime doData)
        {
            string query = "SELECT IF(SUM(podatek_od_spadkow_i_darowizn) IS NULL, 0, SUM(podatek_od_spadkow_i_darowizn)) AS sum_sd "
                            + "FROM `czynnosc` AS c INNER JOIN oplata AS o USING(id_czynnosci) "
                            + "WHERE c.data >= '" + Convertions.DateRToM(odData) + "' AND  c.data <= '" + Convertions.DateRToM(doData) + "' "
                            + "AND o.podatek_od_spadkow_i_darowizn > 0 "
                            + "AND do_zestawienia_sd = 'Y' AND c.status IN('ARCHIWUM','DZISIEJSZY') AND o.id_klienta_do_sd > 0";
            return Convertions.DoubleMToR(DB.BD.SExQueryS(query));
        }

        /// <summary>
        /// Same folding into one entry as SumyPCCZNieprzypisane, over podatek_od_spadkow_i_darowizn
        /// with do_zestawienia_sd and id_klienta_do_sd.
        /// </summary>
        public static List<SumyNazwy> SumySDNieprzypisane(DateTime odData, DateTime doData)
        {
            string query = "SELECT c.numer_repertorium, o.podatek_od_spadkow_i_darowizn "
                            + "FROM `czynnosc` AS c INNER JOIN oplata AS o USING(id_czynnosci) LEFT JOIN klient AS k ON k.id_klienta = o.id_klienta_do_sd "
                            + "WHERE c.data >= '" + Convertions.DateRToM(odData) + "' AND  c.data <= '" + Convertions.DateRToM(doData) + "' "
                            + "AND do_zestawienia_sd = 'Y' AND c.status IN('ARCHIWUM','DZISIEJSZY') AND id_klienta IS NULL ORDER BY c.id_czynnosci";
            DataTable dtKlienty = DB.BD.SExQueryDT(query);
            if (dtKlienty.Rows.Count > 0)
            {
                List<SumyNazwy> l = new List<SumyNazwy>(dtKlienty.Rows.Count);
                double sumaKlienta = 0;
                string czynnosci = "czynności z oplatami bez przypisanego urzędu: ";
                foreach (DataRow dr in dtKlienty.Rows)
                {
                    czynnosci += dr[0].ToString() + ",";
                    sumaKlienta += Convertions.DoubleMToR(dr[1].ToString());
                }
                czynnosci = czynnosci.Remove(czynnosci.Length - 1);
                l.Add(new SumyNazwy(sumaKlienta, czynnosci));

                return l;
            }
            return new List<SumyNazwy>(0);
        }

        /// <summary>
        /// Unlike the PCC and SD totals, there is no condition on id_klienta_do_os, so fees count
        /// whether or not they have that id assigned.
        /// </summary>
        public static double SumaOSZaOkres(DateTime odData, DateTime doData)
        {
            string query = "SELECT IF(SUM(oplata_sadowa) IS NULL, 0, SUM(oplata_sadowa)) AS sum_os "
                            + "FROM `czynnosc` AS c INNER JOIN oplata AS o USING(id_czynnosci) "
                            + "WHERE c.data >= '" + Convertions.DateRToM(odData) + "' AND  c.data <= '" + Convertions.DateRToM(doData) + "' "
                            + "AND o.oplata_sadowa > 0 "
                            + "AND do_zestawienia_os = 'Y' AND c.status IN('ARCHIWUM','DZISIEJSZY')";
            return Convertions.DoubleMToR(DB.BD.SExQueryS(query));
        }

        public static List<SumyNazwy> SumyOSZpodzialemNaSady(DateTime odData, DateTime doData)
        {
            // Returns one row per klient referenced by id_klienta_do_os, with its summed
            // oplata_sadowa, ordered by nazwa. There is no positive-fee test, so a group can total
            // 0.
            string queryKlienty = "SELECT SUM(o.oplata_sadowa) AS suma_os, k.id_klienta, k.nazwa FROM `czynnosc` AS c INNER JOIN oplata AS o USING(id_czynnosci) "
                                  + "INNER JOIN klient AS k ON k.id_klienta = o.id_klienta_do_os "
                                  + "WHERE c.data >= '" + Convertions.DateRToM(odData) + "' AND  c.data <= '" + Convertions.DateRToM(doData) + "' "
                                  + "AND do_zestawienia_os = 'Y' AND c.status IN('ARCHIWUM','DZISIEJSZY') GROUP BY k.id_klienta ORDER BY k.nazwa";
            string queryBezKlienta = "SELECT c.numer_repertorium, o.oplata_sadowa "
                                    + "FROM `czynnosc` AS c INNER JOIN oplata AS o USING(id_czynnosci) LEFT JOIN klient AS k ON k.id_klienta = o.id_klienta_do_os "
                                    + "WHERE c.data >= '" + Convertions.DateRToM(odData) + "' AND  c.data <= '" + Convertions.DateRToM(doData) + "' "
                                    + "AND do_zestawienia_os = 'Y' AND c.status IN('ARCHIWUM','DZISIEJSZY') AND id_klienta IS NULL ORDER BY c.id_czynnosci";
            DataTable dtKlienty = DB.BD.SExQueryDT(queryKlienty);
            DataTable dtBezKlienta = DB.BD.SExQueryDT(queryBezKlienta);
            // The result has one entry per client in name order (Suma from column 0, Nazwa from
            // column 2). If any unassigned rows exist, one combined entry follows, built as in
            // SumyPCCZNieprzypisane. For example, clients A 300 and B 150 plus unassigned
            // repertory 7 with 40 give three entries, the last being 40 with a label ending ": 7".
            // When both queries return nothing, the list is empty.
            if (dtKlienty.Rows.Count > 0 || dtBezKlienta.Rows.Count > 0)
            {
                List<SumyNazwy> l = new List<SumyNazwy>(dtKlienty.Rows.Count);
                foreach (DataRow dr in dtKlienty.Rows)
                {
                    l.Add(new SumyNazwy(Convertions.DoubleMToR(dr[0].ToString()), dr[2].ToString()));
                }

                if (dtBezKlienta.Rows.Count > 0)
                {
                    double sumaKlienta = 0;
                    string czynnosci = "czynności z oplatami bez przypisanego sądu: ";
                    foreach (DataRow dr in dtBezKlienta.Rows)
                    {
                        czynnosci += dr[0].ToString() + ",";
                        sumaKlienta += Convertions.DoubleMToR(dr[1].ToString());
                    }
                    czynnosci = czynnosci.Remove(czynnosci.Length - 1);
                    l.Add(new SumyNazwy(sumaKlienta, czynnosci));
                }

                return l;
            }
            return new List<SumyNazwy>(0);
        }

        /// <summary>
        /// Amount and label pair returned by the report methods. Both fields are public and
        /// mutable; the parameterless constructor leaves Suma at 0 and Nazwa null.
        /// </summary>
        public class SumyNazwy
        {
            public double Suma;
            public string Nazwa;

            public SumyNazwy()
            {
            }

            public SumyNazwy(double suma, string nazwa)
            {
                this.Suma = suma;
                this.Nazwa = nazwa;
            }
        }
    }
}
