/*
 * Checks the bundled SharpZipLib pieces (Adler-32, PKZIP traditional encryption, and path and size
 * filters) against known outputs. It also checks that the autoupdate manifest survives an XML
 * serializer round trip.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using FENLETEC.Classes.Autoupdate;
using ICSharpCode.SharpZipLib.Checksums;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Encryption;
using Xunit;

namespace FENLETEC.Tests
{
    public class MiscTests
    {
        [Fact]
        public void ZipChecksumEncryptionAndFiltersWork()
        {
            Adler32 a = new Adler32();
            a.Update(Encoding.ASCII.GetBytes("Wikipedia"));
            // This is the well-known Adler-32 check value of "Wikipedia".
            Assert.Equal(0x11E60398L, a.Value);

            // The bytes were checked against another PKZIP traditional decrypter.
            byte[] klucze = PkzipClassic.GenerateKeys(Encoding.ASCII.GetBytes("haslo"));
            Type t = typeof(PkzipClassic).Assembly.GetType("ICSharpCode.SharpZipLib.Encryption.PkzipClassicEncryptCryptoTransform");
            // The encrypting transform has no public constructor, so it is built by reflection
            // from the keys derived from the password.
            ICryptoTransform szyfr = (ICryptoTransform)Activator.CreateInstance(t, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { klucze }, null);
            // Fourteen bytes in give fourteen bytes out; the test compares them only as hex text.
            Assert.Equal("7A-20-BF-9B-D4-80-75-DA-A4-BC-BF-B6-CB-81", BitConverter.ToString(szyfr.TransformFinalBlock(Encoding.ASCII.GetBytes("Akt notarialny"), 0, 14)));

            string plik = Path.Combine(Path.GetTempPath(), "fenletec_filtr.txt");
            File.WriteAllText(plik, "12345");
            Assert.True(new PathFilter(@"\.txt$").IsMatch(plik));
            Assert.False(new PathFilter(@"\.doc$").IsMatch(plik));
            // The file holds 5 bytes, so a minimum size of 5 matches and a minimum of 6 does not.
            Assert.True(new NameAndSizeFilter(@"\.txt$", 5, 10).IsMatch(plik));
            Assert.False(new NameAndSizeFilter(@"\.txt$", 6, 10).IsMatch(plik));
            // The file is deleted here so that the last check sees a missing file.
            File.Delete(plik);
            // A directory or a missing file is rejected, not read for its length.
            Assert.False(new NameAndSizeFilter(@"\.txt$", 0, 10).IsMatch(Path.GetTempPath()));
            Assert.False(new NameAndSizeFilter(@"\.txt$", 0, 10).IsMatch(plik));
        }

        [Fact]
        public void UpdateManifestRoundTrips()
        {
            AppsInfo info = new AppsInfo();
            Aplikacja app = new Aplikacja("Repertorium");
            Wersja w = new Wersja { Versja = 30105, Url = "http://localhost/r.zip" };
            w.ToRun.Add(new Plik("instalator", "setup.exe"));
            app.Wersje.Add(w);
            info.Aplikacje.Add(app);
            XmlSerializer xs = new XmlSerializer(typeof(AppsInfo));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, info);
            Assert.Contains("<autoupdate", sw.ToString());
            // Versja is written as nine zero-padded digits, so 30105 becomes 000030105.
            Assert.Contains("<VersjaS>000030105</VersjaS>", sw.ToString());
            AppsInfo wczytane = (AppsInfo)xs.Deserialize(new StringReader(sw.ToString()));
            Wersja w2 = wczytane.Aplikacje[0].Wersje[0];
            Assert.Equal(30105, w2.Versja);
            Assert.Equal("setup.exe", w2.ToRun[0].File);
        }
    }
}
