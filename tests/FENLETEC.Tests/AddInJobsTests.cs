/*
 * Runs the add-in's commands end to end in Word and checks both the document text and what the
 * add-in reads back. The fixture runs once per test. The constructor opens the database and moves
 * the save path to a temporary folder. It then writes an editor configuration with fixed fee texts
 * and a 23 % VAT rate, and connects the add-in in host order. Dispose disconnects the add-in and
 * restores the save path. Each test opens a text file and places the selection. It registers a
 * dialog answer with ControlsDbTests.GdyOtwarte before calling the macro that shows the dialog,
 * then re-reads Connect.AKT3doc.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls.Shared;
using FENLETEC.Edytor;
using FENLETEC.Edytor.Doc;
using FENLETEC.Edytor.Oplaty;
using FENLETEC.Edytor.Tools;
using Xunit;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Tests
{
    /// <summary>The add-in's jobs as the host runs them: Connect on the stand-in, the commands
    /// through the AKT3KBUtils macros, the dialogs answered from a timer.</summary>
    [Collection("db")]
    public class AddInJobsTests : IDisposable
    {
        readonly Word.Application app = new Word.Application();
        readonly Office.COMAddIn addIn = new Office.COMAddIn();
        readonly Connect connect = new Connect();
        /// <summary>
        /// Captured when the field is initialized, before the constructor body replaces SavePath,
        /// so Dispose can put the earlier value back.
        /// </summary>
        readonly string savePath = RepertoriumConfiguration.SavePath;
        /// <summary>
        /// Set by Otworz; Zaznacz and the assertions read it, so every test opens a file before
        /// using either.
        /// </summary>
        Word.Document doc;

        public AddInJobsTests()
        {
            Db.Open();
            // SavePath is changed before the configuration is read and written below.
            RepertoriumConfiguration.SavePath = Path.Combine(Path.GetTempPath(), "fenletec_addinjobs");
            RepertoriumConfiguration.IP = Db.Serwer;
            RepertoriumConfiguration.Baza = Db.Baza;
            EdytorConfiguration.ReadConfiguration();
            var e = EdytorConfiguration.Edytor;
            e.Ip = Db.Serwer;
            e.Baza = Db.Baza;
            e.DateSeparator = ".";
            e.DateAfter = false;
            e.KropkiWTys = true;
            e.AddCurr = true;
            // These texts are what the fee tests look for, for example "Taksa notarialna 0,00 zł"
            // and "Podatek VAT 23% 0,00 zł".
            e.NotarialnaText = "Taksa notarialna";
            e.VatText = "Podatek VAT 23%";
            e.SadowaText = "Opłata sądowa";
            // With this rate a notarial fee of 1000,00 gives VAT 230,00 and 2000,00 gives 460,00,
            // as the double-click test asserts.
            e.StawkaPodatkuVat = 23;
            e.ZaznaczajGrupyOplat = true;
            e.ZaznaczarRodzajeOplat = false;
            // The configuration is written before OnConnection runs.
            EdytorConfiguration.WriteConfiguration();
            Array custom = new object[0];
            // Makra later casts addIn.Object to AKT3KBUtils, so these startup calls must have set
            // that object before any macro is called.
            connect.OnConnection(app, Extensibility.ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
            connect.OnStartupComplete(ref custom);
        }

        public void Dispose()
        {
            Array custom = new object[0];
            // Shutdown follows host order, with OnBeginShutdown before OnDisconnection; the save
            // path is restored last.
            connect.OnBeginShutdown(ref custom);
            connect.OnDisconnection(Extensibility.ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            RepertoriumConfiguration.SavePath = savePath;
        }

        /// <summary>
        /// Casts on every access and throws InvalidCastException if Object holds anything else.
        /// </summary>
        AKT3KBUtils Makra { get { return (AKT3KBUtils)addIn.Object; } }

        AKT3Document Otworz(string tekst)
        {
            // Every call overwrites the same file. The returned Connect.AKT3doc is the static
            // document that Odczyt later re-reads.
            string plik = Path.Combine(Path.GetTempPath(), "fenletec_addinjobs.txt");
            File.WriteAllText(plik, tekst);
            doc = app.Documents.Open(plik);
            return Connect.AKT3doc;
        }

        void Zaznacz(string tekst)
        {
            // Offsets in Content.Text are used directly as range positions, and only the first
            // occurrence is selected. If the text is absent, IndexOf gives -1 and the range starts
            // at -1.
            int s = doc.Content.Text.IndexOf(tekst);
            app.Selection.SetRange(s, s + tekst.Length);
        }

        AKT3Document Odczyt()
        {
            // Re-reads every element from the document, so results reflect the latest macro; tests
            // call this again after each macro instead of keeping the old object.
            Connect.AKT3doc.ReadAllElements();
            return Connect.AKT3doc;
        }

        static void Ok(Form f)
        {
            ControlsDbTests.Przycisk(f, "OK").PerformClick();
        }

        static T Pole<T>(Form f) where T : Control
        {
            // Searches only the form's direct children, so a control inside a panel or tab page is
            // not found; First throws if there is none.
            return f.Controls.OfType<T>().First();
        }

        [Fact]
        public void TitleIsMarkedAndDeleted()
        {
            Otworz("AKT NOTARIALNY\nUMOWA SPRZEDAŻY\n");
            Zaznacz("UMOWA SPRZEDAŻY");
            Makra.AKT3KBSelectTytul();
            // Single also proves the macro created exactly one bookmark.
            Assert.Equal("UMOWA SPRZEDAŻY", doc.Bookmarks.Cast<Word.Bookmark>().Single().Range.Text);
            Makra.AKT3KBDeleteTytul();
            // Deleting removes the "tytul" bookmark but keeps the title text, as the next
            // assertion checks.
            Assert.False(doc.Bookmarks.Exists("tytul"));
            Assert.Contains("UMOWA SPRZEDAŻY", doc.Content.Text);
        }

        [Fact]
        public void StatisticsAreEditedStoredAndReadBack()
        {
            Otworz("AKT NOTARIALNY\n");
            // The answer is registered before the macro that opens the dialog, so it is waiting
            // when the form appears.
            ControlsDbTests.GdyOtwarte<OkreslanieStatystykiForm>(f =>
            {
                ComboBox gl = Pole<ComboBox>(f);
                // The trailing space keeps the prefix from matching an entry that merely begins
                // with "301", such as "3010".
                gl.SelectedIndex = gl.FindString("301 ");
                CheckedListBox inne = Pole<CheckedListBox>(f);
                for (int i = 0; i < inne.Items.Count; i++)
                    inne.SetItemChecked(i, true);
                Ok(f);
            });
            Makra.AKT3KBSetStatystyka();
            AKT3Document a = Odczyt();
            Assert.Equal(301, a.Statystyki.Glowna);
            // Every number of the catalogue is read back as it was chosen.
            Assert.Equal(ListaDostepnychRodzajow.Create().Cast<Rodzaj>().Select(r => (int)r.Numer), a.Statystyki.Inne);
        }

        [Fact]
        public void NotarySubstituteAndClerkArePickedFromUslugodawca()
        {
            // Ticks make each name unique per run. The ids are in the order notary, substitute,
            // clerk, which the final assertion compares.
            long[] id = { RegisterTests.Notariusz("Not" + DateTime.Now.Ticks), RegisterTests.Notariusz("Zast" + DateTime.Now.Ticks), RegisterTests.Notariusz("Ref" + DateTime.Now.Ticks) };
            Otworz("AKT NOTARIALNY\n");
            ControlsDbTests.GdyOtwarte<WstawNotariuszaForm>(f =>
            {
                ComboBox[] cb = f.Controls.OfType<ComboBox>().ToArray();
                // The combo boxes are taken in the form's control order as notary, substitute and
                // clerk; Single throws if an id is missing or listed twice.
                for (int i = 0; i < 3; i++)
                    cb[i].SelectedItem = cb[i].Items.Cast<FENLETEC.Classes.BasicData.UslugodawcaDaneLite>().Single(u => u.IdUslugodawcy == id[i]);
                Ok(f);
            });
            Makra.AKT3KBInsertNotariusz();
            AKT3Document a = Odczyt();
            Assert.Equal(id, new[] { a.Notariusz.Id, a.Zastepca.Id, a.Referent.Id });
        }

        [Fact]
        public void DateIsStoredWrittenInWordsAndDigitsAndDeleted()
        {
            Otworz("Dnia  w Krakowie\n");
            // "Dnia " is five characters, so position 5 puts the caret between the two spaces.
            app.Selection.SetRange(5, 5);
            ControlsDbTests.GdyOtwarte<WstawDateForm>(f =>
            {
                Pole<DateTimePicker>(f).Value = new DateTime(2015, 3, 7);
                ControlsDbTests.Przycisk(f, "Wstaw").PerformClick();
            });
            Makra.AKT3KBInsertDate();
            // The expected text gives the date in words, then in digits in parentheses with the
            // "." separator set in the constructor.
            Assert.Contains("Dnia " + FENLETEC.Classes.Utils.dateInWords(new DateTime(2015, 3, 7)) + " (07.03.2015) w Krakowie", doc.Content.Text);
            Assert.Equal(new DateTime(2015, 3, 7), Odczyt().Data.Value);
            Makra.AKT3KBDeleteDate();
            // After deletion the value read back is year 1, the year of DateTime.MinValue, rather
            // than null.
            Assert.Equal(1, Odczyt().Data.Value.Year);
        }

        [Fact]
        public void PersonIsMarkedEditedInsertedEmptyAndFromTheTableAndDeleted()
        {
            // The unique surname lets FindStringExact match only the client saved here.
            string nazwisko = "Osoba" + DateTime.Now.Ticks;
            ControlsDbTests.ZapiszKlienta(nazwisko);
            Otworz("Stawili się: Jan Kowalski syn Adama\n\n");
            Zaznacz("Jan Kowalski syn Adama");
            // The marking dialog is accepted unchanged; the marked text is then split into first
            // name, surname and description.
            ControlsDbTests.GdyOtwarte<KlientForm26>(Ok);
            Makra.AKT3KBSelectPerson();
            ElOsoba o = Odczyt().Osoby[0];
            Assert.Equal(new[] { "Jan", "Kowalski", "syn Adama" }, new[] { o.Imie, o.Nazwisko, o.Opis });

            // End - 1 puts the caret before the document's final paragraph mark.
            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            // No dialog answer is registered here, and the second person added has no data.
            Makra.AKT3KBInsertPerson();
            Assert.Equal(2, Odczyt().Osoby.Count);

            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            ControlsDbTests.GdyOtwarte<KlientForm26>(f =>
            {
                ComboBox klienci = f.Controls.OfType<ComboBox>().Single();
                klienci.SelectedIndex = klienci.FindStringExact("Ewa " + nazwisko);
                Ok(f);
            });
            Makra.AKT3KBInsertPersonDB();
            Assert.Contains("Ewa " + nazwisko, doc.Content.Text);
            Assert.Equal(3, Odczyt().Osoby.Count);

            ControlsDbTests.GdyOtwarte<OsobaListaForm>(f =>
            {
                ListView lista = Pole<ListView>(f);
                // Selects the row of the person marked first, which the last assertion proves
                // gone.
                lista.Items.Cast<ListViewItem>().First(i => i.Text == "Kowalski").Selected = true;
                ControlsDbTests.Przycisk(f, "Usuń i zamknij").PerformClick();
            });
            Makra.AKT3KBDeletePerson();
            Assert.Equal(2, Odczyt().Osoby.Count);
            Assert.DoesNotContain(Odczyt().Osoby.Cast<ElOsoba>(), x => x.Nazwisko == "Kowalski");
        }

        [Fact]
        public void ParagraphIsMarkedInsertedAndDeleted()
        {
            Otworz("§ 1. Strony oświadczają.\n\n");
            Zaznacz("§ 1.");
            Makra.AKT3KBSelectParagraf();
            // The caret goes to the end so the new paragraph follows the marked one, giving a
            // count of 2.
            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            Makra.AKT3KBInsertParagraf();
            Assert.Equal(2, Odczyt().Paragrafy.Count);
            ControlsDbTests.GdyOtwarte<ParagrafListaForm>(f =>
            {
                // The first list row is deleted, leaving the inserted paragraph.
                Pole<ListView>(f).Items[0].Selected = true;
                ControlsDbTests.Przycisk(f, "Usuń i zamknij").PerformClick();
            });
            Makra.AKT3KBDeleteParagraf();
            Assert.Equal(1, Odczyt().Paragrafy.Count);
        }

        [Fact]
        public void EachFeeIsInsertedWithTheTextFromTheSettings()
        {
            Otworz("Pobrano:\n");
            Action[] makra = { Makra.AKT3KBInsertOplataNotarialna, Makra.AKT3KBInsertPodatekVAT, Makra.AKT3KBInsertOplataSadowa,
                Makra.AKT3KBInsertOplataSkarbowa, Makra.AKT3KBInsertOplataSD, Makra.AKT3KBInsertOplataPCC, Makra.AKT3KBInsertOplataZaKW };
            foreach (Action m in makra)
            {
                // Moving the caret to the end before each macro keeps the fees in call order,
                // which the kind array below relies on.
                app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
                m();
            }
            ElOplaty o = Odczyt().Oplaty;
            Assert.Equal(new[] { RodzajOplaty.oplata_notarialna, RodzajOplaty.oplata_vat, RodzajOplaty.oplata_sadowa, RodzajOplaty.oplata_skarbowa,
                RodzajOplaty.oplata_sd, RodzajOplaty.oplata_pcc, RodzajOplaty.oplata_zakw }, o.Cast<ElOplata>().Select(x => x.Rodzaj).ToArray());
            Assert.Contains("Taksa notarialna 0,00 zł", doc.Content.Text);
            Assert.Contains("Podatek VAT 23% 0,00 zł", doc.Content.Text);
            // "Opłata skarbowa" is not among the texts set in the constructor, yet it is expected
            // in the document.
            Assert.Contains("Opłata skarbowa 0,00 zł", doc.Content.Text);
        }

        [Fact]
        public void DoubleClickEditsAFeeAndVatIsComputedFromTheNotarialFee()
        {
            Otworz("Pobrano:\n");
            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            Makra.AKT3KBInsertOplataNotarialna();
            Zaznacz("Taksa");
            ControlsDbTests.GdyOtwarte<OplataEdycjaForm>(f =>
            {
                // "Błędna liczba" is closed, and the dialog stays open for a good amount.
                f.Controls.OfType<TextBox>().ElementAt(1).Text = "dużo";
                // Registered before OK is clicked, this answer closes the error message the
                // invalid amount brings up. The next handler then enters a valid amount on the
                // edit dialog and confirms.
                ControlsDbTests.GdyOtwarte<Form>(m => m.Close());
                Ok(f);
                ControlsDbTests.GdyOtwarte<OplataEdycjaForm>(g =>
                {
                    g.Controls.OfType<TextBox>().ElementAt(1).Text = "1000,00";
                    Ok(g);
                });
            });
            // With the selection on "Taksa", the double-click opens the edit dialog answered
            // above.
            app.DoubleClick();
            // 1000,00 is written with a dot as thousands separator: 1.000,00.
            Assert.Contains("Taksa notarialna 1.000,00 zł", doc.Content.Text);

            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            Makra.AKT3KBInsertPodatekVAT();
            ElOplaty o = Odczyt().Oplaty;
            // 23 % of 1000,00 is 230,00.
            Assert.Equal(230.00m, o[1].Kwota);
            // The VAT fee joins the notarial fee's group.
            Assert.Equal(o[0].Gr, o[1].Gr);
            Assert.Contains("Podatek VAT 23% 230,00 zł", doc.Content.Text);

            // the notarial fee changed: with the caret on the VAT the command recomputes it
            Zaznacz("Taksa");
            ControlsDbTests.GdyOtwarte<OplataEdycjaForm>(f =>
            {
                f.Controls.OfType<TextBox>().ElementAt(1).Text = "2000,00";
                Ok(f);
            });
            app.DoubleClick();
            Zaznacz("Podatek");
            // Collapses the selection to the start of the VAT text. PrzeliczVAT then gives 2000,00
            // × 23 % = 460,00.
            app.Selection.SetRange(app.Selection.Start, app.Selection.Start);
            Odczyt().PrzeliczVAT();
            Assert.Equal(460.00m, Odczyt().Oplaty[1].Kwota);
            Assert.Contains("Podatek VAT 23% 460,00 zł", doc.Content.Text);
        }

        [Fact]
        public void FeeGroupIsInsertedAndSelectedFeesAreRegrouped()
        {
            Otworz("Pobrano:\n");
            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            Makra.AKT3KBInsertGrupaOplat();
            ElOplaty o = Odczyt().Oplaty;
            // One group command inserts seven fees that share a single group number.
            Assert.Equal(7, o.Count);
            Assert.Single(o.Cast<ElOplata>().Select(x => x.Gr).Distinct());

            int koniec = doc.Content.End - 1;
            app.Selection.SetRange(koniec, koniec);
            // A separate court fee at the end starts a second group, hence two distinct groups.
            Makra.AKT3KBInsertOplataSadowa();
            Assert.Equal(2, Odczyt().Oplaty.Cast<ElOplata>().Select(x => x.Gr).Distinct().Count());
            // With the whole document selected, regrouping puts all eight fees into one group.
            app.Selection.SetRange(0, doc.Content.End);
            Makra.AKT3KBSelectOplataGrupa();
            o = Odczyt().Oplaty;
            Assert.Equal(8, o.Count);
            Assert.Single(o.Cast<ElOplata>().Select(x => x.Gr).Distinct());
        }

        [Fact]
        public void SelectionIsMarkedAsAFeeEditedAndColouredUntilPrinting()
        {
            Otworz("Opłata za wypis 150,00 zł\n");
            Zaznacz("Opłata za wypis 150,00 zł");
            ControlsDbTests.GdyOtwarte<OplataEdycjaForm>(f =>
            {
                f.Controls.OfType<ComboBox>().Single().SelectedItem = RodzajOplaty.oplata_skarbowa;
                Ok(f);
            });
            Makra.AKT3KBSelectOplata();
            ElOplata o = Odczyt().Oplaty[0];
            // The kind comes from the dialog, while the amount 150,00 and the text before it come
            // from the selected words.
            Assert.Equal(new object[] { RodzajOplaty.oplata_skarbowa, 150.00m, "Opłata za wypis" }, new object[] { o.Rodzaj, o.Kwota, o.Text });

            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            Makra.AKT3KBInsertOplataSadowa();
            Word.Range r = Odczyt().Oplaty[1].KwotaRange;
            // A newly inserted fee's amount is highlighted, and printing clears the highlight, as
            // the next assertion checks.
            Assert.NotEqual(Word.WdColorIndex.wdNoHighlight, r.HighlightColorIndex);
            doc.PrintOut();
            Assert.Equal(Word.WdColorIndex.wdNoHighlight, Odczyt().Oplaty[1].KwotaRange.HighlightColorIndex);
        }

        [Fact]
        public void LineIsFilledWithDashesToTheRightMargin()
        {
            Otworz("Podpisy\n");
            // "Podpisy" is seven characters, so the caret sits at its end.
            app.Selection.SetRange(7, 7);
            Makra.AKT3KBInsertLineToEnd();
            Assert.StartsWith("Podpisy\t", doc.Content.Text);
            Word.TabStop t = app.Selection.Paragraphs.TabStops.Cast<Word.TabStop>().Single();
            // The single tab stop lies at the printable width, which is the page width minus both
            // margins.
            Assert.Equal(doc.PageSetup.PageWidth - doc.PageSetup.LeftMargin - doc.PageSetup.RightMargin, t.Position);
            Assert.Equal(Word.WdTabLeader.wdTabLeaderDashes, t.Leader);
        }

        [Fact]
        public void AboutShowsTheAddInsNameAndVersion()
        {
            Otworz("AKT NOTARIALNY\n");
            string opis = null;
            ControlsDbTests.GdyOtwarte<About>(f =>
            {
                opis = ControlsDbTests.Znajdz<Label>(f, "opisLabel").Text;
                Ok(f);
            });
            ((Office.CommandBarPopup)app.CommandBars["AKT3"].Controls["Parametry"]).Controls["O programie"].Execute();
            Assert.StartsWith("FENLETEC Edytor", opis);
            // The text must end with this assembly's version, so it changes with each build.
            Assert.EndsWith("Wersja " + typeof(Connect).Assembly.GetName().Version, opis);
        }
    }
}
