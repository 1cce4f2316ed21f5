/*
 * Writes deed elements into a Word document through the editor classes and reads them back.
 * Persons and paragraphs are stored as bookmarks, and fees as bookmarks plus document variables.
 * Each test gets a new document registered with Element.SetDocRef, and fixed editor settings so
 * the generated text can be predicted. The read helpers rebuild a collection from the document
 * alone, which is how the tests show that what Zapisz wrote survives.
 */
using FENLETEC.Classes.Configuration;
using FENLETEC.Edytor.Doc;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Tests
{
    /// <summary>The deed's elements on the Word stand-in: written as bookmarks and variables, read back.</summary>
    [Collection("db")]
    public class ElementTests
    {
        readonly Word.Document doc;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty document.
        /// The editor settings are static and are reset here for the same reason.
        /// </summary>
        public ElementTests()
        {
            doc = new Word.Application().Documents.Add();
            Element.SetDocRef(doc);
            var e = EdytorConfiguration.Edytor;
            e.SurnameBf = false;
            e.DescBelow = false;
            e.LinePerson = false;
            e.DelosText = false;
            e.KropkiWTys = true;
            e.AddCurr = true;
            e.KNotarialnaStyl = "0";
            e.NotarialnaText = e.VatText = e.SadowaText = "";
            e.ZaznaczajGrupyOplat = true;
            e.ZaznaczarRodzajeOplat = false;
        }

        /// <summary>
        /// Sets Word's selection and returns its range. Tests use it both to pick text and to place
        /// the caret.
        /// </summary>
        Word.Range Zakres(int s, int e)
        {
            doc.Application.Selection.SetRange(s, e);
            return doc.Application.Selection.Range;
        }

        ElOsoby CzytajOsoby()
        {
            ElOsoby osoby = new ElOsoby();
            foreach (Word.Bookmark b in doc.Bookmarks)
                if (ElOsoba.IsSameType(b.Name))
                    osoby.AddBookmark(b);
            // ClearWithErrors runs only after every matching bookmark has been added and before
            // the collection is returned.
            osoby.ClearWithErrors();
            return osoby;
        }

        ElOplaty CzytajOplaty()
        {
            ElOplaty oplaty = new ElOplaty();
            foreach (Word.Bookmark b in doc.Bookmarks)
                if (ElOplata.IsSameType(b.Name))
                    oplaty.AddBookmark(b);
            foreach (Word.Variable v in doc.Variables)
                if (ElOplata.IsSameType(v.Name))
                    oplaty.AddVariable(v);
            // Renumbering and sorting by location run after ClearWithErrors, so oplaty[0] is the
            // first fee in the text.
            oplaty.ClearWithErrors();
            oplaty.Przenumeroj();
            oplaty.SortByLocation();
            return oplaty;
        }

        [Fact]
        public void MarkedPersonIsStoredAsBookmarksAndReadBack()
        {
            doc.Content.Text = "Stawili się: Jan Kowalski syn Adama, PESEL 1";
            ElOsoba o = new ElOsoba();
            // Positions 13 to 44 cover 'Jan Kowalski syn Adama, PESEL 1'. The first word becomes
            // the first name, the second the surname and the rest the description.
            o.Create(Zakres(13, 44));
            new ElOsoby().Add(o);
            o.Zapisz();

            ElOsoby odczytane = CzytajOsoby();
            Assert.Equal(1, odczytane.Count);
            ElOsoba r = odczytane[0];
            Assert.Equal(new[] { "Jan", "Kowalski", "syn Adama, PESEL 1" }, new[] { r.Imie, r.Nazwisko, r.Opis });
            Assert.Equal(1, r.Nr);

            // one word is a surname without a first name, which SelectPerson refuses
            ElOsoba jedno = new ElOsoba();
            jedno.Create(Zakres(0, 7));
            Assert.Equal("", jedno.Imie);
            Assert.Equal("Stawili", jedno.Nazwisko);
        }

        [Fact]
        public void EmptyPersonGetsASkeletonAndDelInRangeRemovesOnlyTheTouchedOne()
        {
            doc.Content.Text = "A";
            // A collapsed range at 0. Each empty person inserts the 19-character skeleton 'Imię
            // Nazwisko, opis' at the caret, the second after the first, both ahead of the original
            // 'A'.
            Zakres(0, 0);
            ElOsoby osoby = new ElOsoby();
            for (int i = 0; i < 2; i++)
            {
                ElOsoba o = new ElOsoba();
                o.Create(doc.Application.Selection.Range);
                osoby.Add(o);
                o.Zapisz();
            }
            Assert.Equal("Imię Nazwisko, opisImię Nazwisko, opisA\r", doc.Content.Text);
            Assert.Equal(2, CzytajOsoby().Count);

            // the caret right after the first person touches only the second
            osoby = CzytajOsoby();
            // DelInRange drops the element and its bookmarks but not its text. The skeleton stays
            // in the document, while only one person is read back.
            osoby.DelInRange(Zakres(19, 19));
            Assert.Equal(1, osoby.Count);
            Assert.Equal(1, osoby[0].Nr);
            Assert.Equal(1, CzytajOsoby().Count);
            Assert.StartsWith("Imię Nazwisko, opisImię", doc.Content.Text);
        }

        [Fact]
        public void FeesKeepKindGroupAndAmountThroughTheDocument()
        {
            ElOplaty oplaty = new ElOplaty();
            int grupa = 0;
            foreach (RodzajOplaty r in new[] { RodzajOplaty.oplata_notarialna, RodzajOplaty.oplata_vat })
            {
                ElOplata o = new ElOplata();
                o.Rodzaj = r;
                // Each fee is created at the caret. The second takes the first one's group, which
                // ties the notarial fee and the VAT together.
                o.Create(doc.Application.Selection.Range);
                if (grupa != 0)
                    o.Gr = grupa;
                oplaty.Add(o);
                grupa = o.Gr;
                o.Kwota = 1234.5m;
                o.Zapisz();
            }
            ElOplata osobna = new ElOplata();
            osobna.Rodzaj = RodzajOplaty.oplata_sadowa;
            osobna.Create(doc.Application.Selection.Range);
            oplaty.Add(osobna);
            osobna.Zapisz();
            // 1234.5 is written with a dot between thousands, a decimal comma and 'zł'. The court
            // fee, never given an amount, shows 0,00.
            Assert.StartsWith("Opłata notarialna 1.234,50 zł\rPodatek VAT 1.234,50 zł\rOpłata sądowa 0,00 zł\r", doc.Content.Text);

            // the amount is read from the text, so a change there counts
            oplaty = CzytajOplaty();
            Word.Range k = oplaty[0].KwotaRange;
            // The first five characters of the amount, '1.234', become '1.000', so the amount read
            // back is 1000.5.
            Zakres(k.Start, k.Start + 5).Text = "1.000";
            oplaty = CzytajOplaty();
            Assert.Equal(3, oplaty.Count);
            Assert.Equal(new[] { RodzajOplaty.oplata_notarialna, RodzajOplaty.oplata_vat, RodzajOplaty.oplata_sadowa },
                new[] { oplaty[0].Rodzaj, oplaty[1].Rodzaj, oplaty[2].Rodzaj });
            Assert.Equal(1000.5m, oplaty[0].Kwota);
            Assert.Equal(oplaty[0].Gr, oplaty[1].Gr);
            Assert.NotEqual(oplaty[0].Gr, oplaty[2].Gr);


            // colouring by group, switched off before printing
            oplaty.PokolorojOplaty();
            // Fees of one group share a highlight colour across text and amount, and different
            // groups get different colours.
            Assert.Equal(oplaty[0].TextRange.HighlightColorIndex, oplaty[1].KwotaRange.HighlightColorIndex);
            Assert.NotEqual(oplaty[0].TextRange.HighlightColorIndex, oplaty[2].TextRange.HighlightColorIndex);
            oplaty.WylaczKolorowanie();
            Assert.Equal(Word.WdColorIndex.wdNoHighlight, oplaty[0].TextRange.HighlightColorIndex);

            // a new fee gets a group and a number none of the read ones has
            ElOplata nowa = new ElOplata();
            oplaty.Add(nowa);
            // Add gives the new fee the number after the three read ones (4) and a group one past
            // the last fee's group.
            Assert.Equal(4, nowa.Nr);
            Assert.Equal(oplaty[2].Gr + 1, nowa.Gr);
        }

        [Fact]
        public void MarkedFeeTakesTheAmountAtTheEndAndIsRoundedByTheSettings()
        {
            EdytorConfiguration.Edytor.KNotarialnaStyl = "4"; // 10 gr w górę
            // 25 characters. Create splits off the trailing amount as Kwota and keeps the words
            // before it as Text.
            doc.Content.Text = "Pobrano taksę 1.234,51 zł";
            ElOplata o = new ElOplata();
            o.Rodzaj = RodzajOplaty.oplata_notarialna;
            o.Create(Zakres(0, 25));
            Assert.Equal("Pobrano taksę", o.Text);
            Assert.Equal(1234.51m, o.Kwota);
            new ElOplaty().Add(o);
            o.Zapisz();
            // Saving writes the amount rounded by the setting above, so 1234.51 goes up to
            // 1234.60.
            Assert.Equal("Pobrano taksę 1.234,60 zł\r", doc.Content.Text);
            // Position 14, where the amount begins, belongs to the fee. Position 25, right after
            // 'zł', does not, so a caret just past the end is outside.
            Assert.True(o.PartInRange(Zakres(14, 14)));
            Assert.False(o.PartInRange(Zakres(25, 25)));
        }

        [Fact]
        public void InsertedParagraphIsNumberedAndReadBack()
        {
            ElParagrafy paragrafy = new ElParagrafy();
            foreach (int i in new[] { 1, 2 })
            {
                ElParagraf p = new ElParagraf();
                p.Create(doc.Application.Selection.Range);
                paragrafy.Add(p);
                p.Zapisz();
            }
            ElParagrafy odczytane = new ElParagrafy();
            // Every bookmark goes into the paragraph collection. The two inserted paragraphs come
            // back with consecutive numbers.
            foreach (Word.Bookmark b in doc.Bookmarks)
                odczytane.AddBookmark(b);
            odczytane.ClearWithErrors();
            Assert.Equal(2, odczytane.Count);
            Assert.Equal("§ 1.", odczytane.Find(1).Text);
            Assert.Equal("§ 2.", odczytane.Find(2).Text);
        }
    }
}
