/*
 * Models invoice lines built from repertory acts, a list of those lines, and invoice header data,
 * all read from a relational database with hand-built SQL strings. A line is filled in one of two
 * ways: from a stored link row in powiazanie_czynnosc_faktura, or fresh from an act's fee rows, in
 * which case the act's court, stamp, inheritance, civil-law and land-register charges are added
 * onto the FakturaInfo passed in. Przelicz derives net, VAT and gross from unit price, quantity
 * and tax percent, so it must run after any of those change. The list keeps each line's Lp equal
 * to its 1-based position through its own Add and RemoveAt. The query methods only return
 * statement text; running them is left to the caller.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using FENLETEC.Classes.Configuration;
using FENLETEC.DB;

#endregion

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// rekord odpowiada pozycjom na fakturze
    /// jest nie zależne od klienta i repertuarium
    /// </summary>
    public class UslugaWPlatnosci : ICloneable
    {
        #region zmienne prywatne klasy

        /// <summary>
        /// Short name of the tax rate, taken from podatek_stawki.nazwa_skr when a line is built
        /// from an act.
        /// </summary>
        private string stawkaNazwaSkr;
        private string tytulem;
        /// <summary>
        /// Quantity; it defaults to 1, and Read divides the stored net by it to recover the unit
        /// price.
        /// </summary>
        private double ilosc;
        private double cenaJednostkowa;
        /// <summary>
        /// netto, kwotaVat and brutto are normally written by Przelicz, which bypasses the rounding
        /// property setters, so they can hold more than two decimals.
        /// </summary>
        private double netto;
        private double brutto;
        private double kwotaVat;
        /// <summary>
        /// 1-based position on the invoice, kept in step by the list's Add and RemoveAt.
        /// </summary>
        private int lp;
        /// <summary>
        /// Key of the link row in powiazanie_czynnosc_faktura; UpdateQuery and DeleteQuery target
        /// this row, and LoadCzynnosc from a repertory number sets it to -1 rather than a stored
        /// key.
        /// </summary>
        public long idPowiazania;
        /// <summary>
        /// Act key; the list's FindIndex matches on this value.
        /// </summary>
        public long idCzynnosci;
        public long idWypisu;
        public long idFaktury;
        /// <summary>
        /// Repertory number of the act, read through the join in LoadCzynnosc(int) or copied from
        /// the argument of the other overload.
        /// </summary>
        public string numerCzynnosci;
        /// <summary>
        /// Tax rate as a percentage, for example 23 for 23 %, divided by 100 in Przelicz and
        /// SumaVat.
        /// </summary>
        private double procentPodatku;
        public int idStawki;
        /// <summary>
        /// Per-line charges summed by the list's Suma methods; the loading code shown leaves them
        /// at zero, because act charges go onto FakturaInfo instead.
        /// </summary>
        public double OplataSD;
        public double OplataPCC;
        public double OplataSkarbowa;
        public double OplataSadowa;
        public double OplataZaKW;

        #endregion

        /// <summary>
        /// Lines merged into this one; Zgrupowane reports true as soon as it holds any element.
        /// Clone copies only the reference, so a clone shares this list with its source.
        /// </summary>
        public List<UslugaWPlatnosci> Grupa = new List<UslugaWPlatnosci>();

        public bool Zgrupowane
        {
            get
            {
                if (Grupa.Count > 0)
                {
                    return true;
                }

                return false;
            }
        }

        #region properties

        public int IdStawki
        {
            get { return idStawki; }
            set { idStawki = value; }
        }

        public int Lp
        {
            get => lp;
            set => lp = value;
        }
        public string StawkaNazwaSkr
        {
            get => stawkaNazwaSkr;
            set => stawkaNazwaSkr = value;
        }
        public string Tytulem
        {
            get => tytulem;
            set => tytulem = value;
        }
        public double Ilosc
        {
            get => ilosc;
            set => ilosc = value;
        }
        public double CenaJednostkowa
        {
            get => cenaJednostkowa;
            // The setter rounds to two decimals with Math.Round's default to-even midpoint rule,
            // so 0.125 becomes 0.12; Netto, Brutto and KwotaVat round the same way.
            set => cenaJednostkowa = Math.Round(value, 2);
        }
        public double Netto
        {
            get => netto;
            set => netto = Math.Round(value, 2);
        }
        public double ProcentPodatku
        {
            get => procentPodatku;
            set => procentPodatku = value;
        }
        public double Brutto
        {
            get => brutto;
            set => brutto = Math.Round(value, 2);
        }
        public double KwotaVat
        {
            get => kwotaVat;
            set => kwotaVat = Math.Round(value, 2);
        }

        #endregion

        /// <summary>
        /// Defaults are one unit, zero amounts, rate key 6 and Lp 1; idWypisu is not assigned and
        /// stays 0.
        /// </summary>
        public UslugaWPlatnosci()
        {
            lp = 1;
            idPowiazania = 0;
            idCzynnosci = 0;
            idFaktury = 0;
            numerCzynnosci = "";
            cenaJednostkowa = 0;
            ilosc = 1;
            idStawki = 6;
            procentPodatku = 0;
            stawkaNazwaSkr = "";
            tytulem = "";

            netto = 0;
            brutto = 0;
            kwotaVat = 0;
            OplataSD = 0;
            OplataPCC = 0;
            OplataSkarbowa = 0;
            OplataSadowa = 0;
            OplataZaKW = 0;
        }

        /// <param name="numer_repertorium">numer repertorium czynności</param>
        /// <param name="faktura">faktura, do której doliczane są opłaty</param>
        public UslugaWPlatnosci(string numer_repertorium, FakturaInfo faktura)
        {
            // The parameterless constructor does not run here, so if no act matches, the strings
            // stay null and ilosc stays 0.
            LoadCzynnosc(numer_repertorium, faktura);
        }

        /// <summary>
        /// zabezpiecza tekst wstawiany do zapytania SQL
        /// </summary>
        internal static string EscapeSql(string value)
        {
            // Doubles backslashes first, then single quotes, so the text fits inside a
            // single-quoted literal; for example it's becomes it''s and a\b becomes a\\b. Null
            // passes through as null.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Wczytuje istniejącą już usługę z bazy danych
        /// </summary>
        /// <param name="id_powiazania">Identyfikator powiązania w bazie danych</param>
        public void LoadCzynnosc(int id_powiazania)
        {
            // LIKE is applied to a quoted number, so it behaves as an equality test; only the
            // first returned row is used.
            DataTable dt =
                BD.SExQueryDT(
                    "SELECT powiazanie_czynnosc_faktura.*, czynnosc.numer_repertorium FROM powiazanie_czynnosc_faktura LEFT JOIN czynnosc USING(id_czynnosci) WHERE id_powiazania LIKE '" +
                    id_powiazania + "' GROUP BY id_czynnosci");
            // With no matching row the object is left unchanged.
            if (dt.Rows.Count > 0)
            {
                idPowiazania = Convert.ToInt32(dt.Rows[0]["id_powiazania"].ToString());
                idCzynnosci = Convert.ToInt32(dt.Rows[0]["id_czynnosci"].ToString());
                ilosc = Convertions.DoubleMToR(dt.Rows[0]["ilosc"].ToString());
                netto = Convertions.DoubleMToR(dt.Rows[0]["wynagrodzenie_netto"].ToString());
                // The unit price is recovered from the stored net and quantity, as the list's Read does.
                CenaJednostkowa = netto / ilosc;
                idStawki = Convert.ToInt32(dt.Rows[0]["id_stawki"].ToString());
                procentPodatku = Convertions.DoubleMToR(dt.Rows[0]["procent_podatku"].ToString());
                tytulem = dt.Rows[0]["tytul_oplaty"].ToString();
                // numer_repertorium comes from the LEFT JOIN, so a link whose act row is missing
                // yields an empty string here.
                numerCzynnosci = dt.Rows[0]["numer_repertorium"].ToString();
            }
        }

        /// <summary>
        /// Builds a line that is not yet stored from an act's fee rows and adds the act's external
        /// charges onto faktura, which must not be null when a row is found. Calling it twice for
        /// the same act adds those charges twice.
        /// </summary>
        public void LoadCzynnosc(string numer_repertorium, FakturaInfo faktura)
        {
            // Joins the act, its fee rows and the rate table, summing the fee columns per act. The
            // sum(...) expressions are read back below by their literal column names, so both must
            // stay identical. The rate fields come from one of the grouped fee rows.
            DataTable dt =
                BD.SExQueryDT(
                    "SELECT czynnosc.id_czynnosci, tytul, tresc, oplata.id_stawki, oplata.procent_podatku, podatek_stawki.nazwa_skr, sum(oplata.wynagrodzenie_notariusza), sum(oplata.podatek_vat), sum(oplata_sadowa), sum(oplata_skarbowa), sum(podatek_od_spadkow_i_darowizn), sum(podatek_od_czynnosci_cywilnoprawnych), sum(oplata_za_druk_ksiegi_wieczystej) FROM czynnosc, oplata, podatek_stawki WHERE czynnosc.numer_repertorium LIKE '" +
                    EscapeSql(numer_repertorium) +
                    "' AND czynnosc.id_czynnosci = oplata.id_czynnosci AND oplata.id_stawki = podatek_stawki.id_stawki GROUP BY id_czynnosci");
            if (dt.Rows.Count > 0)
            {
                // -1 marks a line built from an act rather than read from a link row.
                idPowiazania = -1;
                idCzynnosci = Convert.ToInt32(dt.Rows[0]["id_czynnosci"].ToString());
                IdStawki = Convert.ToInt32(dt.Rows[0]["id_stawki"].ToString());
                ProcentPodatku = Convertions.DoubleMToR(dt.Rows[0]["procent_podatku"].ToString());
                StawkaNazwaSkr = dt.Rows[0]["nazwa_skr"].ToString();
                ilosc = 1;
                // The whole summed notary fee becomes the unit price of a single unit.
                cenaJednostkowa = Convertions.DoubleMToR(dt.Rows[0]["sum(oplata.wynagrodzenie_notariusza)"].ToString());
                // The title is 'Za Rep. A nr ' plus the number and the act's tytul; a null tytul
                // leaves just the prefix and the number.
                tytulem = "Za Rep. A nr " + numer_repertorium + " - " + dt.Rows[0]["tytul"];
                if (tytulem == "")
                {
                    tytulem = dt.Rows[0]["tresc"].ToString();
                }

                numerCzynnosci = numer_repertorium;
                // These charges accumulate on the invoice, not on this line's Oplata fields.
                faktura.OplataSadowa += Convertions.DoubleMToR(dt.Rows[0]["sum(oplata_sadowa)"].ToString());
                faktura.OplataSkarbowa += Convertions.DoubleMToR(dt.Rows[0]["sum(oplata_skarbowa)"].ToString());
                faktura.OplataSd += Convertions.DoubleMToR(dt.Rows[0]["sum(podatek_od_spadkow_i_darowizn)"].ToString());
                faktura.OplataPcc +=
                    Convertions.DoubleMToR(dt.Rows[0]["sum(podatek_od_czynnosci_cywilnoprawnych)"].ToString());
                faktura.OplataZaKsiege += Convertions.DoubleMToR(dt.Rows[0]["sum(oplata_za_druk_ksiegi_wieczystej)"]
                    .ToString());
                // Derives netto, kwotaVat and brutto from the price, quantity and rate just set.
                Przelicz();
            }
        }

        /// <summary>
        /// przeluiczenie sum po zmianie wartości któryś ze składowych
        /// </summary>
        public void Przelicz()
        {
            // Worked example: price 100, quantity 2 and rate 23 give netto 200, kwotaVat 46 and
            // brutto 246. The fields are written directly, so the setters' two-decimal rounding
            // does not apply.
            netto = cenaJednostkowa * ilosc;
            kwotaVat = netto * procentPodatku / 100;
            brutto = netto + kwotaVat;
        }

        /// <summary>
        /// Returns the UPDATE text for the link row keyed by idPowiazania. It writes Netto as
        /// stored, so Przelicz should run first if the price or quantity changed. Numbers go
        /// through Convertions.ToStringMySql and the title through EscapeSql.
        /// </summary>
        public string UpdateQuery()
        {
            return "UPDATE powiazanie_czynnosc_faktura SET id_czynnosci='" + idCzynnosci.ToString() +
                   "', ilosc='" + Convertions.ToStringMySql(Ilosc) + "', procent_podatku='" +
                   Convertions.ToStringMySql(ProcentPodatku) + "', tytul_oplaty='" + EscapeSql(Tytulem) +
                   "', wynagrodzenie_netto='" + Convertions.ToStringMySql(Netto) +
                   "', id_stawki='" + idStawki + "' WHERE id_powiazania ='" +
                   idPowiazania + "';";
        }

        public string InsertQuery(long id_platnosci)
        {
            // Values are positional: key '0', act, invoice, net, quantity, rate key, percent and
            // title, the same column order Read selects. id_platnosci fills the invoice column,
            // and this line's idPowiazania is not used.
            return "INSERT INTO powiazanie_czynnosc_faktura VALUES('0', " + idCzynnosci.ToString() + ", " +
                   id_platnosci.ToString() + ", " + Convertions.ToStringMySql(Netto) + ", " +
                   Convertions.ToStringMySql(Ilosc) + ", " + idStawki + ", " + Convertions.ToStringMySql(ProcentPodatku) +
                   ", '" + EscapeSql(Tytulem) + "');";
        }

        public string DeleteQuery()
        {
            return "DELETE FROM powiazanie_czynnosc_faktura WHERE id_powiazania ='" + idPowiazania + "';";
        }

        #region ICloneable Members

        public object Clone()
        {
            // Shallow copy: value fields are copied, but Grupa is shared with the original.
            return MemberwiseClone();
        }

        #endregion
    }

    /// <summary>
    /// grupuje obiekty klasy FakturaInfo.UslugaWPlatnosci
    /// </summary>
    public class ListaUslugWPlatnosci : List<UslugaWPlatnosci>, ICloneable
    {
        /// <summary>
        /// suma netto wszystkich elemętów listy
        /// </summary>
        /// <returns>suma netto</returns>
        public double SumaNetto()
        {
            // Sums Ilosc times CenaJednostkowa for each line instead of the stored Netto; an empty
            // list gives 0.
            double suma = 0;
            foreach (UslugaWPlatnosci ele in this)
            {
                suma += ele.Ilosc*ele.CenaJednostkowa;
            }

            return suma;
        }

        /// <summary>
        /// suma podatków vat obliczanych procentowo z poszczególnych pozycji o danym procencie podatku
        /// </summary>
        /// <returns>suma podatku VAT</returns>
        public double SumaVat()
        {
            // tmpList[0] holds the tax percentages in order of first appearance, and tmpList[k]
            // holds the line amounts for percentage tmpList[0][k-1].
            double kwota_vat = 0;
            List<List<double>> tmpList = new List<List<double>>();
            List<double> tmpListProcentPodatku = new List<double>();
            tmpList.Add(tmpListProcentPodatku);
            int i;
            foreach (UslugaWPlatnosci ele in this)
            {
                // A percentage found at position i has its amounts in tmpList[i + 1]. Otherwise a
                // new percentage and a new bucket are appended together, which keeps the two lists
                // aligned.
                i = tmpList[0].IndexOf(ele.ProcentPodatku);
                if (i > 0)
                {
                    tmpList[i + 1].Add(ele.Ilosc*ele.CenaJednostkowa);
                }
                else
                {
                    tmpList[0].Add(ele.ProcentPodatku);
                    tmpList.Add(new List<double>());
                    tmpList[tmpList.Count - 1].Add(ele.Ilosc*ele.CenaJednostkowa);
                }
            }

            double suma;
            for (i = 1; i < tmpList.Count; i++) // liczenie vat
            {
                suma = 0;
                foreach (double item in tmpList[i])
                {
                    suma += item;
                }

                // Bucket i is paired with percentage tmpList[0][i - 1], so every amount is
                // multiplied by the percentage of the line it came from.
                kwota_vat += (suma)*tmpList[0][i - 1];
            }

            // The division by 100 happens once, at the end. Example: 100 at 23 % and 50 at 8 %
            // give buckets [100] and [50], so (2300 + 400) / 100 = 27.
            return kwota_vat/100;
        }

        /// <summary>
        /// suma podatków od spadków i darowizn
        /// </summary>
        /// <returns>suma</returns>
        public double SumaSD()
        {
            // Plain sum of one per-line charge field; SumaPCC, SumaSkarbowa, SumaSadowa and
            // SumaZaKW follow the same pattern, and an empty list gives 0.
            double suma = 0;
            foreach (UslugaWPlatnosci ele in this)
            {
                suma += ele.OplataSD;
            }

            return suma;
        }

        /// <summary>
        /// suma podatków od czynnosci cywilnoprawnych
        /// </summary>
        /// <returns>suma</returns>
        public double SumaPCC()
        {
            double suma = 0;
            foreach (UslugaWPlatnosci ele in this)
            {
                suma += ele.OplataPCC;
            }

            return suma;
        }

        /// <summary>
        /// suma opłat skarbowych
        /// </summary>
        /// <returns></returns>
        public double SumaSkarbowa()
        {
            double suma = 0;
            foreach (UslugaWPlatnosci ele in this)
            {
                suma += ele.OplataSkarbowa;
            }

            return suma;
        }

        /// <summary>
        /// suma opłat sądowych
        /// </summary>
        /// <returns></returns>
        public double SumaSadowa()
        {
            double suma = 0;
            foreach (UslugaWPlatnosci ele in this)
            {
                suma += ele.OplataSadowa;
            }

            return suma;
        }

        /// <summary>
        /// suma opłat ksiąg wieczystych
        /// </summary>
        /// <returns></returns>
        public double SumaZaKW()
        {
            double suma = 0;
            foreach (UslugaWPlatnosci ele in this)
            {
                suma += ele.OplataZaKW;
            }

            return suma;
        }

        /// <summary>
        /// znajduje usługę w liście na podstawie numeru czynności
        /// </summary>
        /// <param name="idCzynnosci">numer czynności</param>
        /// <returns>indeks w liście</returns>
        public int FindIndex(Int64 idCzynnosci)
        {
            // Keys below 1, such as the default 0, return -1 without scanning, so a line with no
            // act never matches.
            if (idCzynnosci < 1)
            {
                return -1;
            }

            // A linear scan that returns the first match.
            for (int i = 0; i < Count; i++)
            {
                if (this[i].idCzynnosci == idCzynnosci)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// zapytanie usuwające z bazy wszyscy powiązania faktur z czynnościami, powiązania powinny być już rozgrupowane
        /// </summary>
        /// <param name="id_platnosci"></param>
        /// <returns>usuwające powiazania między idPlatności, a idUslugi z listy</returns>
        public string DeleteOtherQuery(long id_platnosci)
        {
            string query = "DELETE FROM powiazanie_czynnosc_faktura WHERE id_faktury=";
            // With no lines, the statement deletes every link of the invoice, the same text
            // DeleteAllQuery returns.
            if (Count < 1)
            {
                return query + id_platnosci.ToString() + ";";
            }
            else
            {
                // Otherwise only links whose key is absent from the list are deleted; keys 5 and 7
                // give WHERE id_faktury=N AND id_powiazania NOT IN(5, 7);
                query = query + id_platnosci.ToString() + " AND id_powiazania NOT IN(";
                foreach (UslugaWPlatnosci usluga in this)
                {
                    query = query + usluga.idPowiazania.ToString() + ", ";
                }

                // Removes the trailing comma and space left by the loop before closing the
                // parenthesis.
                return query.Remove(query.Length - 2) + ");";
            }
        }

        /// <summary>
        /// zapytanie usuwające z bazy wszyscy powiązania faktur z czynnościami, powiązania powinny być już rozgrupowane
        /// </summary>
        /// <param name="id_platnosci"></param>
        /// <returns>usuwające wszystkie powiążania dla idPlatności</returns>
        public string DeleteAllQuery(long id_platnosci)
        {
            return "DELETE FROM powiazanie_czynnosc_faktura WHERE id_faktury=" + id_platnosci.ToString() + ";";
        }

        /// <summary>
        /// wczytuje z bazy danych wszystpkie czynności powiązane z fakturą
        /// </summary>
        /// <param name="id_faktury"></param>
        public void Read(long id_faktury)
        {
            // Opens its own connection from RepertoriumConfiguration with the default user and
            // password, and disposes it right after the query, unlike the other loaders, which
            // call BD.SExQueryDT.
            BD repertorium = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);
            DataTable dt = repertorium.ExQueryDT(
                "SELECT id_powiazania, id_czynnosci, id_faktury, wynagrodzenie_netto, ilosc, id_stawki,"
                + " procent_podatku, tytul_oplaty FROM powiazanie_czynnosc_faktura"
                + " WHERE id_faktury=" + id_faktury.ToString() + " ORDER BY id_powiazania;");
            repertorium.Dispose();
            // Existing lines are dropped even if the invoice has no links.
            Clear();
            if (dt.Rows.Count > 0)
            {
                UslugaWPlatnosci usluga_tmp;
                foreach (DataRow dr in dt.Rows)
                {
                    usluga_tmp = new UslugaWPlatnosci();
                    usluga_tmp.idPowiazania = Convert.ToInt64(dr["id_powiazania"].ToString());
                    usluga_tmp.idCzynnosci = Convert.ToInt64(dr["id_czynnosci"].ToString());
                    usluga_tmp.idFaktury = Convert.ToInt64(dr["id_faktury"].ToString());
                    usluga_tmp.Netto = Convertions.DoubleMToR(dr["wynagrodzenie_netto"].ToString());
                    usluga_tmp.Ilosc = Convertions.DoubleMToR(dr["ilosc"].ToString());
                    // The unit price is rebuilt as Netto / Ilosc and rounded to two decimals, so
                    // Przelicz below may shift the net: a stored 100 with quantity 3 gives price
                    // 33.33 and netto 99.99.
                    usluga_tmp.CenaJednostkowa = usluga_tmp.Netto/usluga_tmp.Ilosc;
                    usluga_tmp.idStawki = Convert.ToInt32(dr["id_stawki"].ToString());
                    usluga_tmp.ProcentPodatku = Convertions.DoubleMToR(dr["procent_podatku"].ToString());
                    usluga_tmp.Tytulem = dr["tytul_oplaty"].ToString();
                    usluga_tmp.Przelicz();
                    // Goes through the hiding Add, so Lp runs from 1 to n in id_powiazania order.
                    Add(usluga_tmp);
                }
            }
        }

        #region funkcje do nadpisania

        /// <summary>
        /// Hides List.Add with new, so it only runs when called through a ListaUslugWPlatnosci
        /// reference. AddRange, Insert, and calls through List&lt;UslugaWPlatnosci&gt; or IList
        /// skip the Lp numbering.
        /// </summary>
        public new void Add(UslugaWPlatnosci item)
        {
            // An appended line gets Lp equal to the new count; for example, the third line gets 3.
            item.Lp = Count + 1;
            base.Add(item);
        }

        /// <summary>
        /// Also hidden rather than overridden. After the removal, every remaining line is
        /// renumbered from 1, so Lp stays gap-free.
        /// </summary>
        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            int i = 1;
            foreach (UslugaWPlatnosci item in this)
            {
                item.Lp = i;
                i++;
            }
        }

        #endregion

        /// <summary>
        /// przelicza wszystkie sumy składowe dla wszystkich elemętów
        /// </summary>
        public void Przelicz()
        {
            // Recalculates each line in place; run it after changing rates, prices or quantities
            // and before building UpdateQuery or InsertQuery text, since those write Netto.
            foreach (UslugaWPlatnosci item in this)
            {
                item.Przelicz();
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            // Each line is copied with its shallow Clone, so the lines are independent but still
            // share their Grupa lists with the source; Add reassigns Lp in the same order.
            ListaUslugWPlatnosci lista_usluga = new ListaUslugWPlatnosci();
            foreach (UslugaWPlatnosci usluga in this)
            {
                lista_usluga.Add((UslugaWPlatnosci) usluga.Clone());
            }

            return lista_usluga;
        }

        #endregion
    }

    /// <summary>
    /// Informacje o fakturze
    /// </summary>
    public sealed class FakturaInfo
    {
        /// <summary>
        /// Filled by LoadKlientArchiwum; it is null when no matching archive row exists.
        /// </summary>
        private DataBase.KlientArchiwum klient;
        /// <summary>
        /// Set only by Load; it is null when Uslugodawca.Create throws ApplicationException.
        /// </summary>
        private DataBase.Uslugodawca uslugodawca;
        private long id_faktury;
        private string numer_faktury;
        private string forma_platnosci;
        /// <summary>
        /// Charge totals for the whole invoice. UslugaWPlatnosci.LoadCzynnosc(string, FakturaInfo)
        /// adds onto them, and Load overwrites them from the stored invoice.
        /// </summary>
        private double oplata_sadowa;
        private double oplata_skarbowa;
        private double oplata_pcc;
        private double oplata_sd;
        private double oplata_za_ksiege;
        private DateTime dataFaktury;
        private DateTime dataPlatnosci;
        private DateTime dataCzynnosci;
        private long id_korygujacej;
        private long id_korygowanej;
        private double gotowka;
        private NipPesel nipPesel;

        /// <summary>
        /// identyfikator faktury w bazie danych
        /// </summary>
        public long IdFaktury
        {
            // Stays 0 until Load finds a row; there is no setter.
            get { return id_faktury; }
        }

        public DataBase.KlientArchiwum Klient
        {
            get { return klient; }
            set { klient = value; }
        }

        public DataBase.Uslugodawca Uslugodawca
        {
            get => uslugodawca;
        }

        public string FormaPlatnosci
        {
            get => forma_platnosci;
            set => forma_platnosci = value;
        }

        public string NumerFaktury
        {
            get => numer_faktury;
        }

        public double OplataSadowa
        {
            get => oplata_sadowa;
            set => oplata_sadowa = value;
        }
        public double OplataSkarbowa
        {
            get => oplata_skarbowa;
            set => oplata_skarbowa = value;
        }
        public double OplataPcc
        {
            get => oplata_pcc;
            set => oplata_pcc = value;
        }
        public double OplataSd
        {
            get => oplata_sd;
            set => oplata_sd = value;
        }
        public double OplataZaKsiege
        {
            get => oplata_za_ksiege;
            set => oplata_za_ksiege = value;
        }
        public DateTime DataFaktury
        {
            get => dataFaktury;
            set => dataFaktury = value;
        }
        public DateTime DataPlatnosci
        {
            get => dataPlatnosci;
            set => dataPlatnosci = value;
        }
        public DateTime DataCzynnosci
        {
            get => dataCzynnosci;
            set => dataCzynnosci = value;
        }
        public long IdKorygujacej
        {
            get => id_korygujacej;
            set => id_korygujacej = value;
        }
        public long IdKorygowanej
        {
            get { return id_korygowanej; }
            set { id_korygowanej = value; }
        }

        public double Gotowka
        {
            get { return gotowka; }
            set { gotowka = value; }
        }

        public NipPesel NIPCzyPESEL
        {
            get => nipPesel;
            set => nipPesel = value;
        }

        /// <summary>
        /// Zeroes the charge totals so that act charges can be accumulated onto them; ids, number
        /// and dates keep their defaults.
        /// </summary>
        public FakturaInfo()
        {
            oplata_sadowa = 0;
            oplata_skarbowa = 0;
            oplata_pcc = 0;
            oplata_sd = 0;
            oplata_za_ksiege = 0;
            gotowka = 0;
        }

        /// <summary>
        /// Relies on Load alone; if no invoice matches, every field keeps its default and IdFaktury
        /// stays 0.
        /// </summary>
        public FakturaInfo(string numer_faktury)
        {
            Load(numer_faktury);
        }

        public void Load(string numer_faktury)
        {
            // Uses LIKE with the escaped number, and only the first returned row is read.
            DataTable dt =
                DB.BD.SExQueryDT("SELECT * FROM faktura WHERE numer_faktury LIKE '" +
                                 UslugaWPlatnosci.EscapeSql(numer_faktury) +
                                 "'");
            if (dt.Rows.Count > 0)
            {
                id_faktury = Convert.ToInt32(dt.Rows[0]["id_faktury"].ToString());
                this.numer_faktury = dt.Rows[0]["numer_faktury"].ToString();
                dataFaktury = Convertions.DateMToR(dt.Rows[0]["data_faktury"].ToString());
                dataPlatnosci = Convertions.DateMToR(dt.Rows[0]["data_platnosci"].ToString());
                dataCzynnosci = Convertions.DateMToR(dt.Rows[0]["data_czynnosci"].ToString());
                forma_platnosci = dt.Rows[0]["forma_zaplaty"].ToString();
                oplata_sadowa = Convertions.DoubleMToR(dt.Rows[0]["oplata_sadowa"].ToString());
                oplata_skarbowa = Convertions.DoubleMToR(dt.Rows[0]["oplata_skarbowa"].ToString());
                oplata_sd = Convertions.DoubleMToR(dt.Rows[0]["oplata_sd"].ToString());
                oplata_pcc = Convertions.DoubleMToR(dt.Rows[0]["oplata_pcc"].ToString());
                oplata_za_ksiege = Convertions.DoubleMToR(dt.Rows[0]["oplata_za_ksiege"].ToString());
                // Client and provider are loaded with further queries; the client lookup returns
                // null when the archive row is missing.
                klient = LoadKlientArchiwum(Convert.ToInt32(dt.Rows[0]["id_klienta"].ToString()));
                // Only ApplicationException is caught; any other exception from Create reaches the
                // caller.
                try
                {
                    uslugodawca = DataBase.Uslugodawca.Create(Convert.ToInt32(dt.Rows[0]["id_uslugodawcy"].ToString()));
                }
                catch (ApplicationException)
                {
                    uslugodawca = null;
                }

                id_korygujacej = Convert.ToInt64(dt.Rows[0]["id_korygujacej"].ToString());
                id_korygowanej = Convert.ToInt64(dt.Rows[0]["id_korygowanej"].ToString());
                gotowka = Convertions.DoubleMToR(dt.Rows[0]["gotowka"].ToString());
                // Only the exact text N maps to NIP; any other value, including an empty one, maps
                // to Pesel.
                nipPesel = dt.Rows[0]["nip_pesel"].ToString() == "N" ? NipPesel.NIP : NipPesel.Pesel;
            }
        }

        /// <summary>
        /// wczytuje archiwum klienta z bazy danych o danym ID
        /// </summary>
        /// <param name="id_klienta">ID klienta w archiwum</param>
        /// <returns>archiwum klienta</returns>
        private DataBase.KlientArchiwum LoadKlientArchiwum(int id_klienta)
        {
            // Matches the numeric key with LIKE on its text, then passes the first row's columns
            // positionally, so their order must match the KlientArchiwum constructor's parameters.
            DataTable dt =
                DB.BD.SExQueryDT("SELECT * FROM klient_archiwum WHERE id_klienta LIKE '" + id_klienta.ToString() +
                                 "'");
            if (dt.Rows.Count > 0)
            {
                return new DataBase.KlientArchiwum(Convert.ToInt64(dt.Rows[0]["id_klienta"].ToString()),
                    dt.Rows[0]["typ"].ToString(), dt.Rows[0]["imie"].ToString(), dt.Rows[0]["nazwisko"].ToString(),
                    dt.Rows[0]["nazwa"].ToString(), dt.Rows[0]["ulica"].ToString(), dt.Rows[0]["numer_domu"].ToString(),
                    dt.Rows[0]["numer_lokalu"].ToString(), dt.Rows[0]["kod_pocztowy"].ToString(),
                    dt.Rows[0]["miejscowosc"].ToString(), dt.Rows[0]["kraj"].ToString(),
                    dt.Rows[0]["obywatelstwo"].ToString(), dt.Rows[0]["mail"].ToString(),
                    Convert.ToInt32(dt.Rows[0]["rodzaj"].ToString()), dt.Rows[0]["tel"].ToString(),
                    dt.Rows[0]["fax"].ToString(), dt.Rows[0]["nip"].ToString(), dt.Rows[0]["pesel"].ToString(),
                    dt.Rows[0]["regon"].ToString(), dt.Rows[0]["rodzaj_dokumentu_tozsamosci"].ToString(),
                    dt.Rows[0]["numer_dokumentu_tozsamosci"].ToString(), dt.Rows[0]["numer_konta"].ToString(),
                    dt.Rows[0]["numer_rejestru_sadowego"].ToString(), dt.Rows[0]["numer_swift"].ToString(),
                    dt.Rows[0]["opis"].ToString(), dt.Rows[0]["dodatkowe_informacje"].ToString(),
                    dt.Rows[0]["komentarz"].ToString(), dt.Rows[0]["walidacja"].ToString());
            }

            return null;
        }
    }
}
