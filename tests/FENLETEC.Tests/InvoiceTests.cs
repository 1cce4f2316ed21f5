/*
 * Covers invoices, their line items, cash receipts and payouts, euro rates, attachments, and the
 * register checks at day close and program close, all against the test database. Records are saved
 * the way the program saves them: queries are built with ids from an OstatnieId, run through
 * DataBaseEx.Query, and then the counters are stored by Save. Several tests change shared settings
 * or the register date and restore them in finally. Zamykaj closes the message boxes that refused
 * operations open.
 */
using System;
using System.IO;
using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.DB;
using Xunit;
using Integrity = FENLETEC.Classes.DataIntegrity.DataIntegrity;

namespace FENLETEC.Tests
{
    [Collection("db")]
    public class InvoiceTests
    {
        /// <summary>
        /// Picked once per test run from a span of about eight years. All tests in the class share
        /// this day, while separate runs mostly use different days, so rows saved for it seldom
        /// meet those of an earlier run.
        /// </summary>
        static readonly DateTime Dzien = new DateTime(2003, 1, 1).AddDays(new Random().Next(3000));

        /// <summary>
        /// Runs before each test, so the configuration names the same server and database that the
        /// connection uses.
        /// </summary>
        public InvoiceTests()
        {
            Db.Open();
            RepertoriumConfiguration.IP = Db.Serwer;
            RepertoriumConfiguration.Baza = Db.Baza;
        }

        internal static void Zamykaj(Action a)
        {
            // Message boxes of the refused paths are closed here.
            using (new System.Threading.Timer(delegate
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
                    f.BeginInvoke(new System.Windows.Forms.MethodInvoker(f.Close));
            }, null, 500, 500))
                a();
        }

        [Fact]
        public void InvoiceIsNumberedAndBilledFromADeed()
        {
            CzynnoscRepertorium czynnosc = RegisterTests.ZapiszCzynnosc("Faktura", Dzien.AddDays(1));
            Klient klient = new Klient();
            klient.Nazwisko = "Nabywca";
            Classes.BasicData.Faktura f = new Classes.BasicData.Faktura();
            f.Uslugodawca = Uslugodawca.Create(RegisterTests.Notariusz("Wystawca"));
            f.Klient = klient;
            OstatnieId last = new OstatnieId();
            // The expected number is built from the counters before anything is saved. The client
            // is saved first with the same OstatnieId, and the invoice after it.
            string numer = last.NumerFaktury + "/" + last.DataRepertorium.Year;
            DataBaseEx.Query(klient.Save(last));
            DataBaseEx.Query(f.Save(last));
            last.Save();
            // Saved again after an edit, the invoice is updated under its number, not added anew.
            f.Dane.FormaZaplaty = "przelew";
            last = new OstatnieId();
            DataBaseEx.Query(f.Save(last));
            last.Save();
            Assert.Equal(numer, f.Dane.NumerFaktury);

            FakturaInfo info = new FakturaInfo(numer);
            Assert.Equal("Wystawca", info.Uslugodawca.Nazwisko);
            Classes.BasicData.Faktura odczyt = Classes.BasicData.Faktura.Create(info.IdFaktury);
            Assert.Equal(new[] { "Nabywca", "przelew" }, new[] { odczyt.Klient.Nazwisko, odczyt.Dane.FormaZaplaty });

            // The line item is built from the deed's register number: 300 net and 69 VAT.
            // Afterwards info carries 100, 20 and 10 for the court, PCC and Skarbowa amounts.
            UslugaWPlatnosci u = new UslugaWPlatnosci(czynnosc.Dane.NumerRepertorium.ToString(), info);
            Assert.Equal(new double[] { 300, 69, 100, 20, 10 }, new double[] { u.Netto, u.KwotaVat, info.OplataSadowa, info.OplataPcc, info.OplataSkarbowa });
            DataBaseEx.Query(u.InsertQuery(info.IdFaktury));
            ListaUslugWPlatnosci lista = new ListaUslugWPlatnosci();
            lista.Read(info.IdFaktury);
            Assert.Equal(300, Assert.Single(lista).Netto);
            lista[0].Tytulem = "Zmieniony";
            lista[0].CenaJednostkowa = 200;
            // Przelicz recomputes the amounts from the new unit price, so the VAT total becomes
            // 46, which is 23% of 200.
            lista[0].Przelicz();
            DataBaseEx.Query(lista[0].UpdateQuery());
            lista.Read(info.IdFaktury);
            Assert.Equal("Zmieniony", lista[0].Tytulem);
            Assert.Equal(46, lista.SumaVat(), 6);
            DataBaseEx.Query(lista[0].DeleteQuery());
            lista.Read(info.IdFaktury);
            Assert.Empty(lista);
        }

        [Fact]
        public void LineItemsSumVatPerRateAndRenumber()
        {
            ListaUslugWPlatnosci lista = new ListaUslugWPlatnosci();
            foreach (double[] p in new[] { new double[] { 100, 23 }, new double[] { 50, 8 }, new double[] { 200, 23 } })
            {
                UslugaWPlatnosci u = new UslugaWPlatnosci();
                u.CenaJednostkowa = p[0];
                u.ProcentPodatku = p[1];
                lista.Add(u);
            }
            // 23 + 4 + 46 makes the VAT total of 73, and the nets add up to 350.
            Assert.Equal(73, lista.SumaVat(), 6);
            Assert.Equal(350, lista.SumaNetto(), 6);
            // Removing the first item renumbers the rest from 1.
            lista.RemoveAt(0);
            Assert.Equal(new[] { 1, 2 }, new[] { lista[0].Lp, lista[1].Lp });
        }

        [Fact]
        public void CashReceiptKeepsItsClientAndInvoices()
        {
            Classes.BasicData.KasaPrzyjela kp = new Classes.BasicData.KasaPrzyjela();
            kp.Klient.Nazwisko = "Wpłacający";
            kp.Dane.Kwota = 123.45;
            OstatnieId last = new OstatnieId();
            DataBaseEx.Query(kp.Save(last));
            last.Save();
            // The invoice link is inserted directly, outside KasaPrzyjela, with an amount of 10.5.
            // Create must therefore load it into Wpisy from the table.
            BD.SExNonQuery("INSERT INTO powiazanie_kasa_faktura (id_kp, id_faktury, tytul_wplaty, wartosc) VALUES (" + kp.Dane.Id + ", 7, 'Za fakturę', 10.5)");

            Classes.BasicData.KasaPrzyjela odczyt = Classes.BasicData.KasaPrzyjela.Create(kp.Dane.Id);
            Assert.Equal("Wpłacający", odczyt.Klient.Nazwisko);
            Assert.Equal(123.45, odczyt.Dane.Kwota);
            Assert.Single(odczyt.Wpisy);
            // Saved on a machine with a decimal comma, the amount of the link keeps its fraction.
            System.Globalization.CultureInfo stara = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture is switched only for this save and restored in finally, so a failure
            // cannot leave pl-PL set for later tests.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
            try
            {
                last = new OstatnieId();
                DataBaseEx.Query(odczyt.Save(last));
                last.Save();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = stara;
            }
            // Saving again keeps a single link row for the receipt.
            Assert.Equal("1", BD.SExQueryS("SELECT COUNT(*) FROM powiazanie_kasa_faktura WHERE id_kp=" + kp.Dane.Id));
            Assert.Equal(10.5, Convert.ToDouble(BD.SExQueryScalar("SELECT wartosc FROM powiazanie_kasa_faktura WHERE id_kp=" + kp.Dane.Id)));
        }

        [Fact]
        public void CashDeskListsAddDocumentsHoldingWhatTheyWereGivenAndRefuseABadIndex()
        {
            Kasa kasa = new Kasa();
            Klient klient = new Klient();
            klient.Nazwisko = "Nowak";
            // Both lists take either a ready document or the fields to build one. The first, empty
            // receipt is removed by index right after.
            kasa.DodajKP(new Classes.BasicData.KasaPrzyjela());
            kasa.DodajKP(Dzien, 7, klient, "zaliczka", "", 10.5, "gotówka");
            kasa.DodajKW(new KasaWydala());
            kasa.DodajKW(Dzien, 8, klient, "zwrot", "", 4, "reszta");
            kasa.UsunKP(0);
            // Index 3 is past the two payouts. The refusal shows a message box, which Zamykaj
            // closes, and both payouts stay.
            Zamykaj(() => kasa.UsunKW(3));
            Assert.Equal(new[] { 1, 2 }, new[] { kasa.KP.Count, kasa.KW.Count });
            Classes.DataBase.KasaPrzyjela kp = ((Classes.BasicData.KasaPrzyjela)kasa.KP[0]).Dane;
            Assert.Equal(new object[] { Dzien, 7, "zaliczka", 10.5, "gotówka", "Nowak" },
                new object[] { kp.Data, kp.Numer, kp.Tytul, kp.Kwota, kp.Uwagi, ((Classes.BasicData.KasaPrzyjela)kasa.KP[0]).Klient.Nazwisko });
            KasaWydala kw = (KasaWydala)kasa.KW[1];
            Assert.Equal(new object[] { Dzien, 8, "zwrot", 4.0, "reszta", "Nowak" },
                new object[] { kw.Data, kw.Numer, kw.Tytul, kw.Kwota, kw.Uwagi, kw.Klient.Nazwisko });
        }

        [Fact]
        public void EuroRatesAreStoredChangedAndListedByMonth()
        {
            KursEuro.UsunWszystko();
            // The third argument is the EUR rate and the fourth the USD rate, as the Kurs lookups
            // show. ZmienKurs changes only EUR.
            KursEuro.DodajDoBazy(5, Dzien, 4.5, 4.0);
            KursEuro.ZmienKurs(Dzien, 4.25);
            Assert.Equal(4.25m, KursEuro.Kurs(Dzien, "EUR"));
            Assert.Equal(4.0m, KursEuro.Kurs(Dzien, "USD"));
            System.Data.DataRow r = KursEuro.LoadKursy(Dzien).Rows[0];
            // Columns 4 and 6 are 5000 and 15000 times the changed rate 4.25, so they follow
            // ZmienKurs.
            Assert.Equal(new object[] { 5, 21250.0, 63750.0 }, new object[] { r[1], r[4], r[6] });
            Assert.Equal(new[] { Dzien, Dzien }, new[] { KursEuro.MinData(), KursEuro.MaxData() });
            Assert.Equal(1, KursEuro.LiczbaWpisow());
            KursEuro.UsunZBazy(Dzien);
            Assert.Equal(0, KursEuro.LiczbaWpisow());
        }

        [Fact]
        public void MissingRateDaysAreFilledUpToToday()
        {
            KursEuro.UsunWszystko();
            KursEuro.DodajDoBazy(5, DateTime.Today.AddDays(-3), 4.5, 4.0);
            // The days after the stored one, through today, are added with a zero rate: three
            // added days make four entries.
            KursEuro.WypelnijPustymi();
            Assert.Equal(4, KursEuro.LiczbaWpisow());
            Assert.Equal(DateTime.Today, KursEuro.MaxData());
            Assert.Equal(0m, KursEuro.Kurs(DateTime.Today.AddDays(-1), "EUR"));
        }

        [Fact]
        public void AttachmentRoundTripsByteForByte()
        {
            string plik = Path.GetTempFileName(), kopia = Path.GetTempFileName();
            byte[] dane = new byte[3000];
            // A seeded generator makes the 3000 bytes the same on every run.
            new Random(1).NextBytes(dane);
            File.WriteAllBytes(plik, dane);
            OstatnieId last = new OstatnieId();
            // The next attachment id is read and the counters are abandoned, so the save below
            // takes that same id.
            int id = (int)last.IdZalacznika;
            last.Abort();

            new Zalacznik(plik).ZapiszDoBazy(7);
            Zalacznik z = new Zalacznik(id);
            z.ZapiszNaDysku(kopia);
            Assert.Equal(dane, File.ReadAllBytes(kopia));
            z.UsunZBazy();
            Assert.Equal("0", BD.SExQueryS("SELECT COUNT(*) FROM zalacznik WHERE id_zalacznika=" + id));
        }

        /// <summary>
        /// Sets the threshold value and replaces the day's rates with the given EUR rate and a zero
        /// USD rate.
        /// </summary>
        static void Prog(DateTime dzien, double wartosc, double kurs)
        {
            RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu = wartosc;
            KursEuro.UsunZBazy(dzien);
            KursEuro.DodajDoBazy(1, dzien, kurs, 0);
        }

        [Fact]
        public void DayCloseReportsGiifDeedsWithoutCardAndDeedsWithoutType()
        {
            double wartosc = RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu;
            OstatnieId last = new OstatnieId();
            DateTime data = last.DataRepertorium;
            // The register date is moved to the test day and stored, so the day-close check looks
            // at that day. finally puts the old date back.
            last.DataRepertorium = Dzien;
            last.Save();
            try
            {
                CzynnoscRepertorium c = RegisterTests.ZapiszCzynnosc("Giif", Dzien);
                string id = c.Dane.IdCzynnosci.ToString(), komunikat;
                Prog(Dzien, 200, 4);
                // With the threshold at 200 and a rate of 4, the deed has no transaction card,
                // fails the check and is named under the card heading.
                Assert.False(Integrity.RepertoriumCloseDayIntegrityCheck(out komunikat));
                Assert.Contains("kart transakcji:\n\n" + c.Dane.NumerRepertorium, komunikat);
                // One card row keyed by the deed's id clears that failure.
                BD.SExNonQuery("INSERT INTO karta_transakcji VALUES (" + id + ", " + id + ")");
                Assert.True(Integrity.RepertoriumCloseDayIntegrityCheck(out komunikat));
                // Removing the deed's kind links makes the check fail again, now under the
                // statistics heading.
                BD.SExNonQuery("DELETE FROM powiazanie_czynnosc_rodzaj WHERE id_czynnosci=" + id);
                Assert.False(Integrity.RepertoriumCloseDayIntegrityCheck(out komunikat));
                Assert.Contains("statystycznych:\n\n" + c.Dane.NumerRepertorium, komunikat);
            }
            finally
            {
                RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu = wartosc;
                last = new OstatnieId();
                last.DataRepertorium = data;
                last.Save();
            }
        }

        [Fact]
        public void ApplicationCloseReportsRecentDeedsOverTheThreshold()
        {
            double wartosc = RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu;
            try
            {
                CzynnoscRepertorium c = RegisterTests.ZapiszCzynnosc("GiifDzis", DateTime.Today);
                KursEuro.UsunZBazy(DateTime.Today);
                KursEuro.DodajDoBazy(1, DateTime.Today, 4, 0);
                string komunikat;
                RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu = 200;
                // At 200, today's deed is reported with ' - pozostało'. At 1e9 there is nothing to
                // report.
                Assert.False(Integrity.RepertoriumCloseApplicationIntegrityCheck(out komunikat));
                Assert.Contains(c.Dane.NumerRepertorium + " - pozostało", komunikat);
                RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu = 1e9;
                Assert.True(Integrity.RepertoriumCloseApplicationIntegrityCheck(out komunikat));
            }
            finally
            {
                RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu = wartosc;
            }
        }

        [Fact]
        public void GiifThresholdIncludesTheExactAmount()
        {
            double wartosc = RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu;
            try
            {
                DateTime dzien = Dzien.AddDays(2);
                CzynnoscRepertorium c = RegisterTests.ZapiszCzynnosc("Prog", dzien);
                // Rate 5 keeps the deed in the list and 5.01 drops it, so a value exactly at the
                // threshold counts.
                Prog(dzien, 200, 5);
                Assert.NotNull(RepertoriumOperations.CreateGIIFOperations(false, dzien)[c.Dane.NumerRepertorium]);
                Prog(dzien, 200, 5.01);
                Assert.Null(RepertoriumOperations.CreateGIIFOperations(false, dzien)[c.Dane.NumerRepertorium]);
            }
            finally
            {
                RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu = wartosc;
            }
        }

        [Fact]
        public void DayGroupsShowDeedsWithTheirSumsAndDeleteThem()
        {
            DateTime dzien = Dzien.AddDays(-1);
            CzynnoscRepertorium c = RegisterTests.ZapiszCzynnosc("Grupa", dzien);
            // The deed is the only one saved for that day, so a single group with one row is
            // expected.
            OperationGroupData g = (OperationGroupData)Assert.Single(RepertoriumGroups.Create(dzien));
            Assert.Equal(1, g.Count);
            Assert.Equal(c.Dane.NumerRepertorium.ToString(), g[0].Data.NumerRepertorium);
            // The group returns its sums as strings, so the expected values are formatted with 'F'
            // in the current culture.
            Assert.Equal(new[] { 369.0.ToString("F"), 499.0.ToString("F") }, new[] { g.GetKwota(), g.GetRazem() });
            Assert.Equal(369.0.ToString("F"), g[0].Prices.KwotaBrutto());

            KursEuro.UsunZBazy(dzien);
            KursEuro.DodajDoBazy(1, dzien, 0, 0);
            // A zero rate is stored for the day before the list is built with true. The deed is in
            // it, and its Delete queries remove it.
            RepertoriumOperations ops = RepertoriumOperations.CreateGIIFOperations(true, dzien);
            RepertoriumOperationData o = ops[c.Dane.NumerRepertorium];
            DataBaseEx.Query(new FENLETEC.DataBase.Queries(o.Delete()));
            ops.Remove(o);
            Assert.Empty(ops);
            // After the queries run, the deed can no longer be created from its id and no fee rows
            // remain for it.
            Assert.Null(CzynnoscRepertorium.Create(c.Dane.IdCzynnosci));
            Assert.Equal("0", BD.SExQueryS("SELECT COUNT(*) FROM oplata WHERE id_czynnosci=" + c.Dane.IdCzynnosci));
        }
    }
}
