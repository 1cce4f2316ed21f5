/*
 * Checks the licence key code: texts survive enciphering and deciphering, a saved key file reads
 * back, and key generation and hidden registration fail without a reachable database or server.
 * The last test checks that the key test refuses a missing file, a key for another NIP and an
 * expired key. Shared settings such as the database name and the save path are pointed elsewhere
 * and put back in finally blocks. The "db" collection stops these tests from running alongside the
 * other database tests.
 */
using System;
using System.IO;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using Xunit;

namespace FENLETEC.Tests
{
    [Collection("db")]
    public class LicencjaTests
    {
        [Fact]
        public void AKeyIsDecipheredBackAndKeptInItsFile()
        {
            // Each text is tried with each of two cipher keys, including texts longer and shorter
            // than the 10-character key (26 and 1 characters).
            foreach (string tekst in new[] { "1234567890", "52631998745201211010093512", "7" })
                foreach (string szyfrator in new[] { "00000000000000000000000000000000", "3141592653" })
                    Assert.Equal(tekst, Licencja.DeSzyfruj(Licencja.Szyfruj(tekst, szyfrator), szyfrator));
            Assert.NotEqual("1234567890", Licencja.Szyfruj("1234567890", "0000000000"));

            string dir = Path.Combine(Path.GetTempPath(), "fenletec_lic");
            Directory.CreateDirectory(dir);
            // The saved file content deciphers back to the key that was given.
            Assert.True(Licencja.SaveKeyToFile(dir, "1234567890", true));
            Assert.Equal("1234567890", Licencja.DeSzyfruj(Licencja.LoadKeyFromFile(dir), "00000000000000000000000000000000"));
            // A key such as "PL123" is not saved, and false comes back.
            Assert.False(Licencja.SaveKeyToFile(dir, "PL123", true));
            // A directory with no key file gives an empty string rather than an exception.
            Assert.Equal("", Licencja.LoadKeyFromFile(Path.Combine(dir, "brak")));
        }

        [Fact]
        public void NoKeyWithoutTheDatabaseAndNoneFromTheServer()
        {
            // windir is given a value where it is unset, as it is outside Windows.
            if (Environment.GetEnvironmentVariable("windir") == null)
                Environment.SetEnvironmentVariable("windir", Path.GetTempPath());
            string baza = EdytorConfiguration.Edytor.Baza;
            // A database name that does not exist makes key generation return false; the finally
            // block restores the real name for the tests that follow.
            EdytorConfiguration.Edytor.Baza = "brak_takiej_bazy";
            try
            {
                Assert.False(Licencja.GenSaweKeyToFile("123-456-78-90", 6));
            }
            finally
            {
                EdytorConfiguration.Edytor.Baza = baza;
            }
            FENLETEC.Classes.Autoupdate.TinyElnedor.Serwer = Db.Serwer;
            Assert.False(Licencja.RegisterHidden());
        }
    

        [Fact]
        public void TheKeyTestRefusesNoFileAWrongNipAndAnExpiredKey()
        {
            if (Environment.GetEnvironmentVariable("windir") == null)
                Environment.SetEnvironmentVariable("windir", Path.GetTempPath());
            string dir = Path.Combine(Path.GetTempPath(), "fenletec_keytest");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // SavePath is pointed at the directory emptied just above, which is also where the
            // keys below are saved.
            string savePath = RepertoriumConfiguration.SavePath;
            RepertoriumConfiguration.SavePath = dir;
            Db.Open();
            // This provider row carries the NIP that the third key matches; it is deleted again in
            // finally.
            FENLETEC.DB.BD.SExNonQuery("INSERT INTO uslugodawca (nip) VALUES ('999-888-77-66')");
            try
            {
                Assert.False(FENLETEC.Controls.LicencjaForm.KeyTest.IsKeyOk());
                // A key is the NIP digits, then GetDataDir(), then an expiry date as yyyyMMdd;
                // this one is valid for six months but names another NIP.
                Licencja.SaveKeyToFile(dir, "1112223344" + Licencja.GetDataDir() + DateTime.Today.AddMonths(6).ToString("yyyyMMdd"), true);
                Assert.False(FENLETEC.Controls.LicencjaForm.KeyTest.IsKeyOk());
                // The NIP matches this time, but the date was yesterday.
                Licencja.SaveKeyToFile(dir, "9998887766" + Licencja.GetDataDir() + DateTime.Today.AddDays(-1).ToString("yyyyMMdd"), true);
                Assert.False(FENLETEC.Controls.LicencjaForm.KeyTest.IsKeyOk());
            }
            finally
            {
                FENLETEC.DB.BD.SExNonQuery("DELETE FROM uslugodawca WHERE nip='999-888-77-66'");
                RepertoriumConfiguration.SavePath = savePath;
            }
        }
    }
}
