/*
 * Exercises the register's data classes against a live database: fees and their period reports,
 * clients with quotes and backslashes, deed types from the catalogue, providers in both models,
 * VAT rates, an invoice line and the paged row source. Each test writes rows, then reads them back
 * through the classes' own Create or Read methods and asserts on what comes back. Where new ids
 * are needed, a test takes an OstatnieId, runs the query text that Save returns through
 * DataBaseEx.Query, and ends with last.Save(). The "db" collection makes xUnit run these tests one
 * at a time against the shared database.
 */
using System;
using System.Collections.Generic;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.BasicData.Bazowe;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.DB;
using Xunit;
using Oplata = FENLETEC.Classes.DataBase.Oplata;

namespace FENLETEC.Tests
{
    [Collection("db")]
    public class RegisterDataTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test opens the connection and sets
        /// RepertoriumConfiguration to the same server and database as that connection.
        /// </summary>
        public RegisterDataTests()
        {
            Db.Open();
            RepertoriumConfiguration.IP = Db.Serwer;
            RepertoriumConfiguration.Baza = Db.Baza;
        }

        /// <summary>
        /// Builds an unsaved client with only a name and a kind; it gets no IdKlienta until a list
        /// holding it is saved.
        /// </summary>
        static Klient Urzad(string nazwa, int rodzaj)
        {
            Klient k = new Klient();
            k.Nazwa = nazwa;
            k.Rodzaj = rodzaj;
            return k;
        }

        [Fact]
        public void FeesAndPeriodReports()
        {
            DateTime dzien = new DateTime(2002, 3, 4);
            // Clears earlier runs' deeds on this date so the period totals below see only the two
            // fees saved here.
            BD.SExNonQuery("DELETE FROM czynnosc WHERE data='2002-03-04'");
            OstatnieId last = new OstatnieId();
            ListaKlientow urzedy = new ListaKlientow();
            urzedy.Add(Urzad("Urząd Skarbowy", 5));
            urzedy.Add(Urzad("Sąd Rejonowy", 3));
            // The offices must be saved first, because the first fee below takes their IdKlienta
            // values as its office and court links.
            DataBaseEx.Query(urzedy.Save(last));

            Czynnosc c = new Czynnosc();
            c.Data = dzien;
            DataBaseEx.Query(c.Save(last));
            ListaOplat oplaty = new ListaOplat();
            // The first fee carries office and court ids; the second has 0 in every link, so it
            // shows up in the unassigned totals.
            oplaty.Add(new Oplata(0, 1000, 1, 30, 2, 20, 10, 100, 0, 300, 7, 23, 69, 0, "Y", "Y", "N", "N", "Y", "N", urzedy[0].IdKlienta, urzedy[0].IdKlienta, 0, urzedy[1].IdKlienta, 0, 0));
            oplaty.Add(new Oplata(0, 500, 1, 5, 2, 7, 0, 50, 0, 100, 7, 23, 23, 0, "Y", "Y", "N", "N", "Y", "N", 0, 0, 0, 0, 0, 0));
            DataBaseEx.Query(oplaty.Save(last, c.IdCzynnosci));
            last.Save();

            ListaOplat r = ListaOplat.Create(c.IdCzynnosci);
            Assert.Equal(2, r.Count);
            Assert.Equal(1500, r.SumWartoscPrzedmiotu());
            // The first fee's 30, 20, 10, 100, 300 and 69, plus the second's 5, 7, 50, 100 and 23,
            // give 714. Its zero arguments add nothing.
            Assert.Equal(30 + 20 + 10 + 100 + 300 + 69 + 5 + 7 + 50 + 100 + 23, r.SumaOpłat());

            // Only the first fee's 20 and 30 count toward the PCC and SD period totals. The OS
            // total of 150 adds 100 and 50 from both fees.
            Assert.Equal(20, ListaOplat.SumaPCCZaOkres(dzien, dzien));
            Assert.Equal(30, ListaOplat.SumaSDZaOkres(dzien, dzien));
            Assert.Equal(150, ListaOplat.SumaOSZaOkres(dzien, dzien));
            Assert.Equal(7, ListaOplat.SumyPCCZNieprzypisane(dzien, dzien)[0].Suma);
            Assert.Equal(5, ListaOplat.SumySDNieprzypisane(dzien, dzien)[0].Suma);
            // The court named on the first fee heads the split with its 100. The second fee's 50,
            // which names no court, comes next.
            List<ListaOplat.SumyNazwy> sady = ListaOplat.SumyOSZpodzialemNaSady(dzien, dzien);
            Assert.Equal("Sąd Rejonowy", sady[0].Nazwa);
            Assert.Equal(100, sady[0].Suma);
            Assert.Equal(50, sady[1].Suma);

            // Saving a shorter list deletes the fee left out.
            r.RemoveAt(1);
            // A fresh OstatnieId is taken because the one above was already saved; RegisterTests
            // expects an update after Save to throw.
            last = new OstatnieId();
            DataBaseEx.Query(r.Save(last, c.IdCzynnosci));
            last.Save();
            Assert.Single(ListaOplat.Create(c.IdCzynnosci));
        }

        [Fact]
        public void ClientsAndIdentityDocuments()
        {
            OstatnieId last = new OstatnieId();
            ListaKlientow l = new ListaKlientow();
            // The name and the description mix an apostrophe, backslashes and Polish letters, so
            // the round trip checks that the saved text comes back unchanged.
            const string nazwa = "Spółka O'Brien \\ Łódź";
            Klient k = Urzad(nazwa, 2);
            k.Pesel = "123";
            k.Opis = "Opis ' \\' \\ zażółć gęślą jaźń";
            l.Add(k);
            DataBaseEx.Query(l.Save(last));
            CzynnoscRepertorium c = new CzynnoscRepertorium();
            c.Klienci.Add(k.ToKlientArchiwum());
            DataBaseEx.Query(c.Save(last));
            last.Save();

            Assert.True(ListaKlientow.Create().Contains(k));
            Klient odczyt = Klient.Create(k.IdKlienta);
            Assert.Equal(nazwa, odczyt.NazwaId);
            Assert.Equal(k.Opis, odczyt.Opis);
            Assert.Equal(nazwa, ListaKlientow.Create(c.Dane.IdCzynnosci)[0].Nazwa);
            // The test expects a client read back from the deed's archive copy to convert to a
            // Klient with id 0.
            Assert.Equal(0, CzynnoscRepertorium.Create(c.Dane.IdCzynnosci).Klienci[0].ToKlient().IdKlienta);

            Assert.Equal(1, RodzajeDokumentowTozsamosci.IndexOf("PA"));
            Assert.Equal("KP", RodzajeDokumentowTozsamosci.GetNumerAt(3));
            // Assert.Throws matches the exact type, so an unknown code must raise a plain
            // Exception and not a subclass.
            Assert.Throws<Exception>(() => RodzajeDokumentowTozsamosci.IndexOf("XX"));
        }

        [Fact]
        public void TypesOfADeedAndTheCatalogue()
        {
            ListaDostepnychRodzajow katalog = ListaDostepnychRodzajow.Create();
            // Catalogue entries can be looked up by statistical number or by name; an unknown
            // number raises a plain Exception.
            Assert.Equal(3, katalog.Get(301).IdRodzaju);
            Assert.Equal(302, katalog.Get("Numer statystyczny 302").Numer);
            Assert.Throws<Exception>(() => katalog.Get(999));

            ListaRodzajow l = new ListaRodzajow();
            l.Add(new Rodzaj(katalog.Get(301)));
            l.Add(new Rodzaj(katalog.Get(302)));
            l[1].CzyNadrzedny = true;
            // Both saves target the same deed id. After the second save, with the first entry
            // removed, only the flagged entry is read back.
            DataBaseEx.Query(l.Save(424242));
            l.RemoveAt(0);
            DataBaseEx.Query(l.Save(424242));
            ListaRodzajow r = ListaRodzajow.Create(424242);
            Assert.Single(r);
            Assert.True(r[0].CzyNadrzedny);
        }

        [Fact]
        public void ProvidersInBothModels()
        {
            ListaUslugodawcow lista = ListaUslugodawcow.Create();
            int ilu = lista.Count;
            lista.Add(new Uslugodawca());
            // Both an appended provider and one inserted at the front must each add exactly one
            // row.
            DataBaseEx.Query(lista.Save());
            Assert.Equal(ilu + 1, ListaUslugodawcow.Create().Count);
            lista = ListaUslugodawcow.Create();
            lista.Insert(0, new Uslugodawca());
            DataBaseEx.Query(lista.Save());
            Assert.Equal(ilu + 2, ListaUslugodawcow.Create().Count);

            UslugodawcaDaneDB db = new UslugodawcaDaneDB();
            db.Dane.Nazwisko = "Nowy";
            db.Dane.OsobaGiiF1 = new OsobaGIIF(0, 0, "Ewa", "Pierwsza", "", "", "", "", "");
            db.Dane.OsobaGiiF2 = new OsobaGIIF(0, 0, "Adam", "Drugi", "", "", "", "", "");
            // Save reports 1 for a new provider, which also receives its IdUslugodawcy, and 0 for
            // an update, as checked below.
            Assert.Equal(1, db.Save());
            long id = db.Dane.IdUslugodawcy;
            Assert.Equal(2, ListaOsobGIIF.Create(id).Count);

            UslugodawcaDaneDB odczyt = new UslugodawcaDaneDB();
            odczyt.Read(id);
            Assert.Equal("Nowy", odczyt.Dane.Nazwisko);
            Assert.Equal("Drugi", odczyt.Dane.OsobaGiiF2.Nazwisko);
            odczyt.Dane.Nazwisko = "Zmieniony";
            Assert.Equal(0, odczyt.Save());
            Assert.Equal(2, ListaOsobGIIF.Create(id).Count);
            UslugodawcaList pelna = new UslugodawcaList();
            pelna.Read();
            Assert.Contains(pelna, u => u.Nazwisko == "Zmieniony");
            UslugodawcaListLite lite = new UslugodawcaListLite();
            lite.Read();
            Assert.Contains(lite, u => u.IdUslugodawcy == id);

            // A save that stops midway leaves neither table locked.
            odczyt.Dane.OsobaGiiF1 = null;
            // The cleared person makes Save throw partway through. The update below then runs with
            // only a two-second lock wait, so a table left locked would make it fail quickly
            // instead of hanging; the wait is reset afterwards.
            Assert.Throws<NullReferenceException>(() => odczyt.Save());
            BD.SExNonQuery("SET SESSION lock_wait_timeout=2");
            Assert.Equal(1, BD.SExNonQuery("UPDATE osoba_giif SET stanowisko='notariusz' WHERE id_uslugodawcy=" + id + " AND nazwisko='Drugi'"));
            BD.SExNonQuery("SET SESSION lock_wait_timeout=DEFAULT");

            // Deleting the provider must also remove both of its persons.
            UslugodawcaDaneDB.Delete(id);
            Assert.Empty(ListaOsobGIIF.Create(id));
        }

        [Fact]
        public void VatRatesAndARateInUse()
        {
            PodatekStawkiDaneDB s = new PodatekStawkiDaneDB(new PodatekStawkiDane(0, 8, "8%", "VAT 8%", true));
            Assert.Equal(1, s.Save());
            PodatekStawkiDaneDB r = new PodatekStawkiDaneDB();
            r.Read(s.Dane.IdStawki);
            Assert.Equal("VAT 8%", r.Dane.Nazwa);
            Assert.True(r.CanDelete());

            // The negative id, built from the rate's id, keeps this fee row apart from generated
            // ids and lets the DELETE find exactly that row. While the row exists, the rate counts
            // as in use.
            BD.SExNonQuery("INSERT INTO oplata (id_oplaty, id_czynnosci, id_stawki) VALUES (-" + s.Dane.IdStawki + ", 0, " + s.Dane.IdStawki + ")");
            Assert.False(r.CanDelete());
            BD.SExNonQuery("DELETE FROM oplata WHERE id_oplaty=-" + s.Dane.IdStawki);

            PodatekStawkiDBLista strona = new PodatekStawkiDBLista();
            // Arguments 0 and 2 read a page of two rates.
            strona.Read(0, 2, true);
            Assert.Equal(2, strona.Count);
            r.Dane.Aktywna = false;
            Assert.Equal(0, r.Save());
            PodatekStawkiDBLista aktywne = new PodatekStawkiDBLista();
            // With the rate's own id passed as the fourth argument, the list still includes it
            // after it was made inactive. Once the rate is deleted, it is gone even from the
            // unfiltered list.
            aktywne.Read(0, 100, true, s.Dane.IdStawki);
            Assert.Contains(aktywne, x => x.Dane.IdStawki == s.Dane.IdStawki);
            r.Delete();
            aktywne = new PodatekStawkiDBLista();
            aktywne.Read(0, 100, false);
            Assert.DoesNotContain(aktywne, x => x.Dane.IdStawki == s.Dane.IdStawki);
        }

        [Fact]
        public void InvoiceLineItemIsLoadedByItsLink()
        {
            BD.SExNonQuery("INSERT INTO powiazanie_czynnosc_faktura (id_czynnosci, id_faktury, wynagrodzenie_netto, ilosc, id_stawki, procent_podatku, tytul_oplaty) VALUES (0, 0, 200, 2, 7, 23, 'Pozycja')");
            // Taking the highest id finds the row just inserted, which holds because tests in this
            // collection do not run at the same time.
            int id = Convert.ToInt32(BD.SExQueryS("SELECT MAX(id_powiazania) FROM powiazanie_czynnosc_faktura"));
            UslugaWPlatnosci u = new UslugaWPlatnosci();
            u.LoadCzynnosc(id);
            u.Przelicz();
            // From net 200 and quantity 2, Przelicz gives a unit price of 100 and VAT of 23% of
            // 200, which is 46.
            Assert.Equal(100, u.CenaJednostkowa);
            Assert.Equal(200, u.Netto);
            Assert.Equal(46, u.KwotaVat);
            // Saving it back keeps its rate.
            BD.SExNonQuery(u.UpdateQuery());
            // Writing the line back with UpdateQuery must keep rate id 7.
            Assert.Equal("7", BD.SExQueryS("SELECT id_stawki FROM powiazanie_czynnosc_faktura WHERE id_powiazania=" + id));
            BD.SExNonQuery(u.DeleteQuery());
        }

        /// <summary>The VAT rates 3 to 7 as a paged source.</summary>
        static PagedDataDBBase Stawki(int pageSize, int addBorder, int delBorder)
        {
            // The select, where and order parts are set separately; pageSize and the two border
            // sizes control how many rows are fetched and kept around the row being asked for.
            PagedDataDBBase p = new PagedDataDBBase();
            p.SQLSelectQuery = "SELECT id_stawki, nazwa FROM podatek_stawki";
            p.SQLSelectWherePart = "WHERE id_stawki BETWEEN 3 AND 7";
            p.SQLSelectOrderPart = "ORDER BY id_stawki";
            p.SQLCountQuery = "SELECT COUNT(*) FROM podatek_stawki";
            p.PageSize = pageSize;
            p.PageAddBorderSize = addBorder;
            p.PageDelBorderSize = delBorder;
            return p;
        }

        [Fact]
        public void PagedSourceServesRowsPageByPage()
        {
            PagedDataDBBase p = Stawki(200, 50, 350);
            // Row 0 is rate 3, and row 4 is the last of the five rates in the range. Row 5 lies
            // past the end and yields the "brak" text; RowCount is 5.
            Assert.Equal("3", p.GetCellValue(0, 0));
            Assert.Equal("VAT 23%", p.GetCellValue(4, 1));
            Assert.Equal("brak", p.GetCellValue(5, 0));
            Assert.Equal(5, p.RowCount);
        }

        [Fact]
        public void PagedSourceKeepsItsWindowOnSmallPages()
        {
            // Pages of two rows with borders 0 and 1 make the cache window shift after only a few
            // reads.
            PagedDataDBBase p = Stawki(2, 0, 1);
            Assert.Equal("3", p.GetCellValue(0, 0));
            // Asking for row 0 again keeps the one cached page.
            Assert.Equal("3", p.GetCellValue(0, 0));
            // The row just past the cached page is fetched, not read from the cache.
            Assert.Equal("5", p.GetCellValue(2, 0));

            // A row near the start of a later page puts the page before it in front.
            p.PageAddBorderSize = 1;
            // The wider delete border keeps more rows cached. Re-reading row 2 and then row 1 must
            // return their own values after the window moves.
            p.PageDelBorderSize = 4;
            Assert.Equal("5", p.GetCellValue(2, 0));
            Assert.Equal("4", p.GetCellValue(1, 0));
        }
    }
}
