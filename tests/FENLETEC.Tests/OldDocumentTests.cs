/*
 * Reads the old pipe-separated act format with OldDocument.ParseOld, once from the bundled sample
 * act and once from a small file holding an unreadable amount. It checks the version, paragraph
 * format and statistics, and the typed paragraphs that ParseOld builds.
 */
using System;
using System.IO;
using FENLETEC.Classes;
using Xunit;

namespace FENLETEC.Tests
{
    public class OldDocumentTests
    {
        [Fact]
        public void ParseOldCzytaPrzykladowyAkt()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test binary's directory towards the root until the folder holding
            // the sample act is found.
            while (!File.Exists(Path.Combine(d, "examples/WordHost/sample.akt")))
                d = Path.GetDirectoryName(d.TrimEnd('/', '\\'));
            OldDocument od = new OldDocument();
            od.ParseOld(Path.Combine(d, "examples/WordHost/sample.akt"));

            // Paragraphs are checked by index, each cast to the type the sample has at that place.
            Assert.Equal(5, od.wersja);
            Assert.Equal(FormatParagrafuEnum.center_par, od.FormatParagrafu);
            Assert.Equal(new[] { 12, 101 }, od.Statystyka);
            Assert.Equal(16, od.Akapity.Count);
            Assert.Equal(RodzajAkapituEnum.Wnioskujący, od.Akapity[2].Typ);
            AkapitText t = (AkapitText)od.Akapity[4];
            Assert.Equal(WyrownanieAkapituType.lewostronne, t.Wyrownanie);
            Assert.Equal(1, t.Wciecie1Lini);
            AkapitOsoba o = (AkapitOsoba)od.Akapity[5];
            Assert.Equal("Jan Kowalski", o.TextNaglowka);
            Assert.StartsWith("syn Piotra i Marii,", o.Text);
            AkapitParagraf p = (AkapitParagraf)od.Akapity[11];
            Assert.Equal(WyrownanieAkapituType.center, p.Wyrownanie);
            Assert.False(p.DoRep);
            Assert.True(((AkapitParagraf)od.Akapity[9]).DoRep);
            AkapitOplata op = (AkapitOplata)od.Akapity[13];
            Assert.Equal(RodzajOplatyType.oplata_vat, op.Rodzaj);
            Assert.Equal(36.80m, op.Kwota);
            Assert.Equal("Podatek VAT 23%", op.Text);
        }

        /// <summary>A line that cannot be read (an amount with a comma) leaves the version at 0, which the import refuses.</summary>
        [Fact]
        public void ParseOldZlyPlikDajeWersjeZero()
        {
            string plik = Path.GetTempFileName();
            File.WriteAllLines(plik, new[] { "wersja|5", "Tekst|center|0|AKT NOTARIALNY", "Oplata|oplata_vat|12,50|Podatek VAT" });
            OldDocument od = new OldDocument();
            od.ParseOld(plik);
            // ParseOld has already read the file, so it is removed before the checks.
            File.Delete(plik);

            // The amount 12,50 stops parsing and leaves no paragraphs at all, not even the text
            // line read before it.
            Assert.True(od.wersja < 5);
            Assert.Empty(od.Akapity);
        }
    }
}
