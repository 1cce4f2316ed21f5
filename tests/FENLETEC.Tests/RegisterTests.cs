/*
 * Tests the register's deeds end to end on a live database: handing out numbers, waiting for
 * another session, year rollover, saving and reloading whole deeds and their copies, templates,
 * deeds with copies, list and search queries, and a refused number range. OstatnieId holds the
 * running counters. A test takes one, runs the query text each Save returns, then calls Save on it
 * to store the counters or Abort to drop them. ZapiszCzynnosc builds and saves a full deed for
 * other tests to use. The "db" collection runs these tests one at a time.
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
    public class RegisterTests
    {
        /// <summary>
        /// This runs for each test and points the configuration at the connection the test uses.
        /// </summary>
        public RegisterTests()
        {
            Db.Open();
            RepertoriumConfiguration.IP = Db.Serwer;
            RepertoriumConfiguration.Baza = Db.Baza;
        }

        /// <summary>
        /// Inserts a provider row and returns its id as the highest id in the table; this works
        /// because tests in the collection never overlap.
        /// </summary>
        internal static long Notariusz(string nazwisko)
        {
            BD.SExNonQuery("INSERT INTO uslugodawca (imie, nazwisko) VALUES ('Jan', '" + nazwisko + "')");
            return Convert.ToInt64(BD.SExQueryS("SELECT MAX(id_uslugodawcy) FROM uslugodawca"));
        }

        static KlientArchiwum Strona(string imie, string nazwisko, string pesel)
        {
            // An archive party with a PESEL and an identity document of kind "DO". All other
            // fields are fixed test values.
            return new KlientArchiwum(0, "01", imie, nazwisko, "", "Polna", "1", "", "00-001", "Warszawa", "Polska", "polskie", "", 1, "", "", "", pesel, "", "DO", "ABC123", "", "", "", "opis", "", "uwaga", "");
        }

        static Oplata Oplata(double pcc, double sd, double os)
        {
            // Only the SD, PCC and OS amounts vary. The 7 is later read back as IdStawki, and the
            // link ids stay 0.
            return new Oplata(0, 1000, 1, sd, 2, pcc, 10, os, 0, 300, 7, 23, 69, 0, "Y", "Y", "N", "N", "Y", "N", 0, 0, 0, 0, 0, 0);
        }

        /// <summary>Builds a deed with one notary, one party, one fee and type 301, and saves it.</summary>
        internal static CzynnoscRepertorium ZapiszCzynnosc(string nazwisko, DateTime data)
        {
            // One notary serves both as the provider and as the substitute;
            // DeedIsSavedAndReadBackWhole checks both roles against the same id.
            Uslugodawca notariusz = Uslugodawca.Create(Notariusz("Notariusz"));
            CzynnoscRepertorium c = new CzynnoscRepertorium(new Czynnosc(), notariusz, notariusz, new Uslugodawca(), new ListaOplat(), new ListaKlientowArchiwum(), new ListaRodzajow());
            c.Dane.Data = data;
            c.Dane.Tresc = "Umowa sprzedaży";
            c.Klienci.Add(Strona("Anna", nazwisko, "80010112345"));
            Oplata o = Oplata(20, 0, 100);
            o.KlientPlatnikOS = Strona("Piotr", "Płatnik", "");
            c.Oplaty.Add(o);
            // Type 301 is marked as the main type, and the reload checks that flag.
            Rodzaj r = new Rodzaj(ListaDostepnychRodzajow.Create().Get(301));
            r.CzyNadrzedny = true;
            c.Rodzaje.Add(r);
            OstatnieId last = new OstatnieId();
            // The deed's query is run before last.Save() stores the counters it used.
            DataBaseEx.Query(c.Save(last));
            last.Save();
            return c;
        }

        [Fact]
        public void NumberingHandsOutIdsAndSavesOrAborts()
        {
            OstatnieId last = new OstatnieId();
            // The six counters are read before each one is advanced by exactly one.
            long czynnosc = last.IdCzynnosci, oplata = last.IdOplaty, klient = last.IdKlienta, archiwum = last.IdKlientaArchiwum, rodzina = last.RodzinaOplat, numer = last.NumerRepertorium;
            last.UpdateIdCzynnosci(); last.UpdateIdOplaty(); last.UpdateIdKlienta(); last.UpdateIdKlientaArchiwum(); last.UpdateRodzinaOplat(); last.UpdateNumerRepertorium();
            last.Save();
            // Once saved, the object refuses further updates with a plain Exception.
            Assert.Throws<Exception>(() => last.UpdateIdCzynnosci());

            OstatnieId again = new OstatnieId();
            Assert.Equal(new long[] { czynnosc + 1, oplata + 1, klient + 1, archiwum + 1, rodzina + 1, numer + 1 },
                new long[] { again.IdCzynnosci, again.IdOplaty, again.IdKlienta, again.IdKlientaArchiwum, again.RodzinaOplat, again.NumerRepertorium });
            again.UpdateIdCzynnosci();
            // Abort drops the second increment, so the stored deed counter stays one past the
            // starting value rather than two.
            again.Abort();
            Assert.Equal(czynnosc + 1, OstatnieId.CurrentData().IdCzynnosci);
        }

        [Fact]
        public void AnotherSessionWaitsForTheNumbersInUse()
        {
            // The first connection is kept so the test can switch back to it.
            BD jedna = BD.SBD;
            OstatnieId last = new OstatnieId();
            long czynnosc = last.IdCzynnosci;
            // A second program on its own connection asks for the numbers while the first holds them.
            BD druga = Db.Open();
            OstatnieId inny = null;
            // The thread's new OstatnieId must wait on the second connection while the first still
            // holds the numbers.
            var watek = new System.Threading.Thread(() => inny = new OstatnieId());
            watek.Start();
            // The three-second pause gives the thread time to start waiting before BD.SBD is
            // switched back. Without it, the thread could run on the first connection.
            System.Threading.Thread.Sleep(3000);
            BD.SBD = jedna;
            // The first session advances and saves the counter, which frees the numbers. The
            // thread then finishes and reads the counter one higher.
            last.UpdateIdCzynnosci();
            last.Save();
            watek.Join();
            BD.SBD = druga;
            // Aborting the second session's object releases its hold without changing the stored
            // values.
            inny.Abort();
            Assert.Equal(czynnosc + 1, inny.IdCzynnosci);
        }

        [Fact]
        public void NewYearStartsTheRegisterAtOne()
        {
            OstatnieId last = new OstatnieId();
            // Starting from the year's last day and number 57, saving a deed must open the next
            // year at number 1. The counter is then left at 2, and Abort keeps all of this out of
            // the database.
            last.DataRepertorium = new DateTime(2024, 12, 31);
            last.NumerRepertorium = 57;
            last.UpdateDataRepertorium();
            Czynnosc c = new Czynnosc();
            c.Save(last);
            last.Abort();
            Assert.Equal(new DateTime(2025, 1, 1), last.DataRepertorium);
            Assert.Equal("1/2025", c.NumerRepertorium.ToString());
            Assert.Equal(2, last.NumerRepertorium);
        }

        [Fact]
        public void DeedIsSavedAndReadBackWhole()
        {
            CzynnoscRepertorium c = ZapiszCzynnosc("Kowalska", DateTime.Today);
            // The deed is looked up by its register number as text, not by id.
            CzynnoscRepertorium r = CzynnoscRepertorium.Create(c.Dane.NumerRepertorium.ToString());

            Assert.Equal(c.Dane.IdCzynnosci, r.Dane.IdCzynnosci);
            Assert.Equal("Umowa sprzedaży", r.Dane.Tresc);
            Assert.Equal(c.Uslugodawca.IdUslugodawcy, r.Uslugodawca.IdUslugodawcy);
            Assert.Equal(c.Uslugodawca.IdUslugodawcy, r.ZastepcaUslugodawcy.IdUslugodawcy);
            Assert.Equal("Kowalska", r.Klienci[0].Nazwisko);
            Assert.Equal(20, r.Oplaty[0].PodatekOdCzynnosciCywilnoprawnych);
            Assert.Equal(7, r.Oplaty[0].IdStawki);
            Assert.Equal("Płatnik", r.Oplaty[0].KlientPlatnikOS.Nazwisko);
            Assert.Equal(301, r.Rodzaje[0].Numer);
            Assert.True(r.Rodzaje[0].CzyNadrzedny);
            Assert.Contains("Kowalska", r.ToString());

            // A copy with new ids under a given number, family and with the flags.
            OstatnieId last = new OstatnieId();
            // Each copy is saved a different way: under a given number string, under fee family
            // 777, and with the false flag. With that flag the copy's fee gets a new id.
            CzynnoscRepertorium kopia = new CzynnoscRepertorium(r, false);
            DataBaseEx.Query(kopia.Save(last, "X" + r.Dane.IdCzynnosci));
            CzynnoscRepertorium druga = new CzynnoscRepertorium(r, false);
            DataBaseEx.Query(druga.Save(last, 777L));
            CzynnoscRepertorium trzecia = new CzynnoscRepertorium(r, false);
            DataBaseEx.Query(trzecia.Save(last, false));
            last.Save();
            Assert.Equal(777, CzynnoscRepertorium.Create(druga.Dane.IdCzynnosci).Dane.RodzinaOplat);
            Assert.NotEqual(r.Oplaty[0].IdOplaty, trzecia.Oplaty[0].IdOplaty);

            CzynnoscRepertorium czesc = new CzynnoscRepertorium();
            // The copy saved under the "X" number is read row by row, so its parts are loaded in
            // steps.
            MySQLDriverCS.MySQLDataReader rd = DataBaseEx.Query("SELECT * FROM czynnosc WHERE numer_repertorium='X" + r.Dane.IdCzynnosci + "'");
            rd.Read();
            czesc.ComplementDane(rd);
            czesc.ComplementKlienci();
            // Loading clients a second time throws. ComplementAll then loads the remaining parts:
            // one fee and the party named Kowalska.
            Assert.Throws<Exception>(() => czesc.ComplementKlienci());
            czesc.ComplementAll();
            Assert.Equal("Kowalska", czesc.Klienci[0].Nazwisko);
            Assert.Single(czesc.Oplaty);
        }

        [Fact]
        public void TemplateDeedGetsASzablonNumber()
        {
            OstatnieId last = new OstatnieId();
            CzynnoscRepertorium c = new CzynnoscRepertorium();
            // A deed with template status takes no register number: the counter is unchanged after
            // saving, and the stored number reads as a template.
            c.Dane.Status = StatusCzynnosci.Typ.SZABLON;
            long numer = last.NumerRepertorium;
            DataBaseEx.Query(c.Save(last));
            last.Save();
            Assert.Equal(numer, last.NumerRepertorium);
            NumerRepertorium n = CzynnoscRepertorium.Create(c.Dane.IdCzynnosci).Dane.NumerRepertorium;
            Assert.Equal(NumerRepertorium.TypNumeruRepertorium.Szablon, n.Typ);
            Assert.StartsWith("Szablon", n.ToString(true));
        }

        [Fact]
        public void DeedWithCopiesIsSavedAndReadBack()
        {
            CzynnoscRepertoriumZWypisami c = new CzynnoscRepertoriumZWypisami();
            c.Dane.Tresc = "Akt";
            c.ZastepcaUslugodawcy = c.ReferentCzynnosci = Uslugodawca.Create(Notariusz("Zastępca"));
            CzynnoscRepertorium wypis = new CzynnoscRepertorium();
            wypis.Dane.Tresc = "Wypis";
            // The copy is saved together with its deed through the same OstatnieId.
            c.Wypisy.Add(wypis);
            OstatnieId last = new OstatnieId();
            DataBaseEx.Query(c.Save(last));
            last.Save();

            CzynnoscRepertoriumZWypisami r = CzynnoscRepertoriumZWypisami.Create(c.Dane.IdCzynnosci);
            // InitWypisy must be called before Wypisy is read on a deed loaded with Create.
            r.InitWypisy();
            Assert.Equal("Wypis", r.Wypisy[0].Dane.Tresc);
            bool jest = false;
            // The window from yesterday to tomorrow must include the copy saved today.
            foreach (CzynnoscRepertorium w in ListaCzynnosciRepertorium.CreatePowWyp(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)))
                jest |= w.Dane.IdCzynnosci == wypis.Dane.IdCzynnosci;
            Assert.True(jest);

            // A clone keeps the substitute and the clerk.
            CzynnoscRepertoriumZWypisami kopia = new CzynnoscRepertoriumZWypisami(r);
            last = new OstatnieId();
            DataBaseEx.Query(kopia.Save(last));
            last.Save();
            CzynnoscRepertorium k = CzynnoscRepertorium.Create(kopia.Dane.IdCzynnosci);
            Assert.Equal(c.ZastepcaUslugodawcy.IdUslugodawcy, k.ZastepcaUslugodawcy.IdUslugodawcy);
            Assert.Equal(c.ZastepcaUslugodawcy.IdUslugodawcy, k.ReferentCzynnosci.IdUslugodawcy);
        }

        [Fact]
        public void RegisterListsAndSearch()
        {
            DateTime dzien = new DateTime(2001, 2, 3);
            // Clears this date so the two deeds below are the only ones it holds.
            BD.SExNonQuery("DELETE FROM czynnosc WHERE data='2001-02-03'");
            CzynnoscRepertorium a = ZapiszCzynnosc("Zielińska", dzien);
            CzynnoscRepertorium b = ZapiszCzynnosc("Zielińska", dzien);
            string na = a.Dane.NumerRepertorium.ToString(), nb = b.Dane.NumerRepertorium.ToString();

            Assert.Equal(2, ListaCzynnosciRepertorium.CreateMsNot(dzien).Count);
            // The test expects the first entry listed from a's id to be b, the deed saved after
            // it.
            Assert.Equal(b.Dane.IdCzynnosci, ListaCzynnosciRepertorium.CreateFrom(a.Dane.IdCzynnosci)[0].Dane.IdCzynnosci);
            Assert.Equal(2, ListaCzynnosciRepertorium.CreateFrom(new List<long> { a.Dane.IdCzynnosci, b.Dane.IdCzynnosci }).Count);
            Assert.Equal(2, ListaCzynnosciRepertorium.CreatyByNrRep(na + "-" + nb).Count);
            Assert.Equal(2, ListaCzynnosciRepertorium.CreatyByNrRep(na + ", " + nb).Count);
            // A number listed both alone and inside a range is returned twice, so the total is 3.
            Assert.Equal(3, ListaCzynnosciRepertorium.CreatyByNrRep(na + ", " + na + "-" + nb).Count);

            // The filters (dates, number range, a name prefix, a first-name prefix and a PESEL
            // fragment) all match both deeds. The second call, looking for "Nikt", finds none.
            ListaCzynnosciRepertorium l = ListaCzynnosciRepertorium.Create(false, dzien, dzien, false, a.Dane.NumerRepertorium, b.Dane.NumerRepertorium,
                false, "Zieli", false, "An", false, "0101123");
            Assert.Equal(2, l.Count);
            Assert.Equal("Zielińska", l[0].Klienci[0].Nazwisko);
            Assert.Empty(ListaCzynnosciRepertorium.Create(true, dzien, dzien, true, null, null, false, "Nikt", true, "", true, ""));

            l[0].Dane.Tresc = "Zmieniona";
            OstatnieId last = new OstatnieId();
            // The edited text stays stored even after Abort, because the save query ran before the
            // counters were dropped.
            DataBaseEx.Query(l.Save(last, false));
            last.Abort();
            Assert.Equal("Zmieniona", CzynnoscRepertorium.Create(l[0].Dane.IdCzynnosci).Dane.Tresc);
        }

        [Fact]
        public void BadNumberRangeIsRefused()
        {
            CzynnoscRepertorium a = ZapiszCzynnosc("Nowak", DateTime.Today);
            CzynnoscRepertorium b = ZapiszCzynnosc("Nowak", DateTime.Today);
            // The reversed range is refused with a message box, which is closed here.
            InvoiceTests.Zamykaj(() => Assert.Empty(ListaCzynnosciRepertorium.CreatyByNrRep(b.Dane.NumerRepertorium + "-" + a.Dane.NumerRepertorium)));
            // A range whose year has no deeds yields an empty list.
            Assert.Empty(ListaCzynnosciRepertorium.CreatyByNrRep("0/1900-1/1900"));
        }
    }
}
