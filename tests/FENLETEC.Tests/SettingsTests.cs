/*
 * Round-trips the two settings stores, rep.ini through RepertoriumConfiguration and the editor
 * settings through EdytorConfiguration, by changing values, saving, loading again and comparing.
 * Each file test first calls NowyFolder so that it starts without settings files. Other tests
 * check the culture-independent value conversions, restore rep.ini from a copy kept in the
 * ustawienia_ini table, and check how SprawdzWymagane replaces a provider id that is not in the
 * uslugodawca table.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using FENLETEC.Classes;
using FENLETEC.Classes.Attributes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.Configuration.Edytor;
using FENLETEC.Classes.Configuration.Repertorium;
using FENLETEC.Classes.DataBase;
using FENLETEC.DB;
using Xunit;

namespace FENLETEC.Tests
{
    /// <summary>A macro of the editor's kind, so KeyBindings has one to seed.</summary>
    public class MakraTestowe
    {
        /// <summary>
        /// The VBMacro attribute puts this method among the editor macros, so
        /// EditorSettingsAndKeyBindingsAreKept can find an AKT3KBTestOplata binding.
        /// </summary>
        [VBMacro(true, "Wstaw opłatę", GrupaEn.Opłata)]
        public void AKT3KBTestOplata() { }
    }

    /// <summary>
    /// xUnit never runs tests of one collection in parallel. These tests share static configuration
    /// state and one database, so they need that.
    /// </summary>
    [Collection("db")]
    public class SettingsTests
    {
        static void NowyFolder()
        {
            // The folder name includes the process id, so two test runs at once get different
            // folders, while tests in one run share the same one.
            string d = Path.Combine(Path.GetTempPath(), "fenletec_ustawienia_" + System.Diagnostics.Process.GetCurrentProcess().Id);
            if (Directory.Exists(d))
                Directory.Delete(d, true);
            // MissingFilesGiveDefaults reads values straight after this call without calling Load,
            // so the tests depend on this assignment leaving nothing from earlier tests.
            RepertoriumConfiguration.SavePath = d;
        }

        [Fact]
        public void RepIniKeepsChangedValuesOfNestedGroups()
        {
            NowyFolder();
            RepertoriumConfiguration.IP = "localhost";
            RepertoriumConfiguration.Repertorium.NumeracjaStron = NumeracjaStronType.Str12;
            RepertoriumConfiguration.Repertorium.AktyDoZaznaczenia = "301, 302, ";
            RepertoriumConfiguration.Repertorium.KartaTransakcji.Dni = 7;
            RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu = 1234.5;
            RepertoriumConfiguration.Repertorium.Wypisy.PotwierdzenieKlient = "KLIENT";
            RepertoriumConfiguration.Repertorium.Zestawienia.IdPamietanySad = 42;
            RepertoriumConfiguration.Repertorium.AutoOpis.Autopuste = false;
            RepertoriumConfiguration.Save();

            RepertoriumConfiguration.Load();
            Repertorium r = RepertoriumConfiguration.Repertorium;
            Assert.Equal("localhost", RepertoriumConfiguration.IP);
            Assert.Equal(NumeracjaStronType.Str12, r.NumeracjaStron);
            Assert.Equal("301, 302, ", r.AktyDoZaznaczenia);
            Assert.Equal(7, r.KartaTransakcji.Dni);
            Assert.Equal(1234.5, r.KartaTransakcji.WartoscPrzedmiotu);
            Assert.Equal("KLIENT", r.Wypisy.PotwierdzenieKlient);
            Assert.Equal(42, r.Zestawienia.IdPamietanySad);
            Assert.False(r.AutoOpis.Autopuste);
            // SprawdzNumeryStatystyczne is never set here, so this checks that an unchanged value
            // still loads as true after the round trip.
            Assert.True(r.Zestawienia.SprawdzNumeryStatystyczne);
        }

        [Fact]
        public void MissingFilesGiveDefaults()
        {
            NowyFolder();
            Assert.Equal("127.0.0.1", RepertoriumConfiguration.IP);
            Assert.Equal("fenletec", RepertoriumConfiguration.Baza);
            Assert.Equal(301, RepertoriumConfiguration.Repertorium.KlasyfikujWypisy);
            Assert.Equal(3, RepertoriumConfiguration.Repertorium.KartaTransakcji.Dni);
            EdytorConfiguration.ReadConfiguration();
            Assert.Equal("127.0.0.1", EdytorConfiguration.Edytor.Ip);
            Assert.Equal(-1, EdytorConfiguration.Edytor.IdDefaultNot);
        }

        [Fact]
        public void EditorSettingsAndKeyBindingsAreKept()
        {
            NowyFolder();
            EdytorConfiguration.ReadConfiguration();
            FENLETEC.Classes.Configuration.Edytor.Edytor e = EdytorConfiguration.Edytor;
            // If the macro was not seeded into the bindings, Find returns null and the next line
            // throws.
            KeyAndCommand kac = e.KeyBinds.Bindings.Find(k => k.VBCommand == "AKT3KBTestOplata");
            kac.Key = "wdKeyO";
            e.Baza = "inna";
            e.IdDefaultNot = 5;
            e.DateAfter = true;
            e.Paraligin = 3;
            e.StawkaPodatkuVat = 0.23;
            e.ZaznaczarRodzajeOplat = true;
            e.PZakeStyl = "4";
            EdytorConfiguration.WriteConfiguration(false);

            // e is taken again after the read, so the asserts check the loaded values and not the
            // object edited above.
            EdytorConfiguration.ReadConfiguration();
            e = EdytorConfiguration.Edytor;
            Assert.Equal("inna", e.Baza);
            Assert.Equal(5, e.IdDefaultNot);
            Assert.True(e.DateAfter);
            Assert.Equal(3, e.Paraligin);
            Assert.Equal(0.23, e.StawkaPodatkuVat);
            Assert.True(e.ZaznaczarRodzajeOplat);
            Assert.Equal("4", e.PZakeStyl);
            Assert.Equal("wdKeyO", e.KeyBinds.Bindings.Find(k => k.VBCommand == "AKT3KBTestOplata").Key);
            // The macro tagged Opłata lands in the settings tree's Oplata group.
            Assert.Equal(GrupaEn.Oplata, ((VBMacroAttribute)typeof(MakraTestowe).GetMethod("AKT3KBTestOplata").GetCustomAttributes(typeof(VBMacroAttribute), false)[0]).Grupa);
        }

        [Fact]
        public void ConversionsIgnoreThePolishCulture()
        {
            CultureInfo stara = Thread.CurrentThread.CurrentCulture;
            // Under pl-PL the decimal separator is a comma and dates use a different pattern, so a
            // conversion that used the current culture would fail these asserts.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                // The apostrophe gets a backslash before it and the one backslash becomes two,
                // giving O\'Brien \\ x.
                Assert.Equal("O\\'Brien \\\\ x", Convertions.StringToMysqlString("O'Brien \\ x"));
                Assert.Equal("2024-03-07", Convertions.DateRToM(new DateTime(2024, 3, 7, 15, 4, 5)));
                Assert.Equal(new DateTime(2024, 3, 7), Convertions.DateMToR("2024-03-07"));
                // The date as formatted by pl-PL must parse to the same day as the yyyy-MM-dd
                // form.
                Assert.Equal(new DateTime(2024, 3, 7), Convertions.DateMToR(new DateTime(2024, 3, 7).ToString()));
                Assert.Equal(4.25, Convertions.DoubleMToR("4.25"));
                // Under pl-PL this string is 4,25, so DoubleMToR must also accept a comma.
                Assert.Equal(4.25, Convertions.DoubleMToR(4.25m.ToString()));
                Assert.Equal(0, Convertions.DoubleMToR(""));
                Assert.Equal("1234.5", Convertions.ToStringMySql(1234.5));
                // Under pl-PL the F format gives 15000,00, and the result must use a point.
                Assert.Equal("15000.00", Convertions.ToStringMySql(15000.0.ToString("F")));
            }
            finally
            {
                // The culture is restored in finally, so later tests on this thread are unaffected
                // even if an assert fails.
                Thread.CurrentThread.CurrentCulture = stara;
            }
        }

        [Fact]
        public void RepIniIsRestoredFromTheDatabase()
        {
            NowyFolder();
            RepertoriumConfiguration.Repertorium.KartaTransakcji.Dni = 11;
            RepertoriumConfiguration.Save();
            string tresc = File.ReadAllText(Path.Combine(RepertoriumConfiguration.SavePath, "rep.ini"));
            Db.Open();
            // The file text is escaped so that its quotes and backslashes can be placed inside the
            // SQL literal.
            BD.SExNonQuery("INSERT INTO ustawienia_ini (tresc) VALUES ('" + Convertions.StringToMysqlString(tresc) + "')");
            // MAX(id) finds the row just inserted, since the tests of this collection do not run
            // in parallel.
            int id = Convert.ToInt32(BD.SExQueryS("SELECT MAX(id_ust_ini) FROM ustawienia_ini"));

            NowyFolder();
            // NowyFolder deleted the folder, so it is created again before ZapiszNaDysku writes
            // into it.
            Directory.CreateDirectory(RepertoriumConfiguration.SavePath);
            new UstawieniaIni(id).ZapiszNaDysku(RepertoriumConfiguration.SavePath + @"\rep.ini");
            RepertoriumConfiguration.Load();
            Assert.Equal(11, RepertoriumConfiguration.Repertorium.KartaTransakcji.Dni);
            // The inserted row is deleted after the asserts, so a failing assert leaves it in the
            // table.
            BD.SExNonQuery("DELETE FROM ustawienia_ini WHERE id_ust_ini=" + id);
        }

        [Fact]
        public void SprawdzWymaganeFallsBackToAnExistingProvider()
        {
            NowyFolder();
            Db.Open();
            // In MySQL a temporary table hides a permanent table of the same name for this
            // session, so SprawdzWymagane sees only the ids 0, 4 and 9.
            BD.SExNonQuery("CREATE TEMPORARY TABLE uslugodawca (id_uslugodawcy BIGINT)");
            BD.SExNonQuery("INSERT INTO uslugodawca VALUES (0), (4), (9)");
            Repertorium r = RepertoriumConfiguration.Repertorium;
            r.IdDomyslnegoUslugodawcy = 7;
            r.IdStawkiPodatkuOplatyNotarialnej = 0;
            r.SprawdzWymagane();
            // 7 is not in the table, so it is replaced by 4, not by 0 and not by 9.
            Assert.Equal(4, r.IdDomyslnegoUslugodawcy);
            // The rate id set to 0 comes back as 7.
            Assert.Equal(7, r.IdStawkiPodatkuOplatyNotarialnej);
            r.IdDomyslnegoUslugodawcy = 9;
            r.SprawdzWymagane();
            // 9 is in the table, so it is kept.
            Assert.Equal(9, r.IdDomyslnegoUslugodawcy);
            BD.SExNonQuery("DROP TEMPORARY TABLE uslugodawca");
        }
    }
}
