/*
 * Runs the add-in's database jobs end to end against a live test database. Each test gets a fresh
 * Word application and add-in, because xUnit builds a new instance of the class per test. The
 * constructor points both configurations at the test server and connects the add-in, and Dispose
 * closes every form and shuts the add-in down. A test opens a temp text file as a document, sets
 * the selection and calls a macro. Forms and message boxes the macro shows are handled by
 * GdyOtwarte and Odpowiedz, which are set up before the call so they are already waiting when the
 * dialog appears. Results are checked in the document text, the add-in's parsed elements and
 * database rows read through Ile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Edytor;
using FENLETEC.Edytor.Doc;
using FENLETEC.Edytor.Oplaty;
using FENLETEC.Edytor.Tools;
using Xunit;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;
using static FENLETEC.Tests.ControlsDbTests;

namespace FENLETEC.Tests
{
    /// <summary>The add-in's database jobs, run as the host runs them: Connect on the stand-in, the AKT3KBUtils macros, dialogs driven from timers.</summary>
    [Collection("db")]
    public class AddInDbJobsTests : IDisposable
    {
        /// <summary>
        /// The Word application whose documents, selection and command bars every test drives.
        /// </summary>
        readonly Word.Application app = new Word.Application();
        /// <summary>
        /// Passed to OnConnection, and its Object is read back by Makra as the macros object, so
        /// the add-in is expected to fill it while connecting.
        /// </summary>
        readonly Office.COMAddIn addIn = new Office.COMAddIn();
        readonly Connect connect = new Connect();
        /// <summary>
        /// The document last opened by Otworz; tests read its Content after a macro runs.
        /// </summary>
        Word.Document doc;

        /// <summary>
        /// The configurations are written before OnConnection and OnStartupComplete, so the add-in
        /// reads the test server and database when it starts. ReadConfiguration runs first so only
        /// Ip and Baza of the editor settings are overwritten.
        /// </summary>
        public AddInDbJobsTests()
        {
            RepertoriumConfiguration.SavePath = Path.Combine(Path.GetTempPath(), "fenletec_addin_db");
            RepertoriumConfiguration.IP = Db.Serwer;
            RepertoriumConfiguration.Baza = Db.Baza;
            RepertoriumConfiguration.Save();
            EdytorConfiguration.ReadConfiguration();
            EdytorConfiguration.Edytor.Ip = Db.Serwer;
            EdytorConfiguration.Edytor.Baza = Db.Baza;
            EdytorConfiguration.WriteConfiguration();
            // The connection calls take the custom array by ref, so an empty local array has to
            // exist.
            Array custom = new object[0];
            connect.OnConnection(app, Extensibility.ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
            connect.OnStartupComplete(ref custom);
        }

        /// <summary>
        /// Closes forms from a copied list, because closing a form removes it from
        /// Application.OpenForms and the live collection cannot change while it is enumerated.
        /// Shutdown then follows the host's order: OnBeginShutdown, then OnDisconnection.
        /// </summary>
        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Close();
            Array custom = new object[0];
            connect.OnBeginShutdown(ref custom);
            connect.OnDisconnection(Extensibility.ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        /// <summary>
        /// A direct cast, so it throws if the add-in's object is not an AKT3KBUtils.
        /// </summary>
        AKT3KBUtils Makra { get { return (AKT3KBUtils)addIn.Object; } }

        /// <summary>
        /// Overwrites the temp file with the given text, opens it and remembers it in doc.
        /// </summary>
        Word.Document Otworz(string nazwa, string tekst)
        {
            string plik = Path.Combine(Path.GetTempPath(), nazwa);
            File.WriteAllText(plik, tekst);
            doc = app.Documents.Open(plik);
            return doc;
        }

        // Answers the message box that opens next with the given button and hands back its text.
        static void Odpowiedz(string przycisk, List<string> teksty)
        {
            // A Windows Forms timer ticks on the UI thread while messages are pumped, including
            // inside a modal message box loop, so it can answer a box the macro is waiting on.
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                // Until a visible MessageBoxForm exists the tick just returns, so the timer keeps
                // polling every 100 ms.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.GetType().Name == "MessageBoxForm" && o.Visible);
                if (f == null)
                    return;
                // Disposed before answering, so each call answers exactly one box; a test
                // expecting two boxes has to call this twice.
                t.Dispose();
                System.Reflection.BindingFlags bf = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                teksty.Add((string)f.GetType().GetField("msgbox_text", bf).GetValue(f));
                // Ampersands are stripped because they mark mnemonics, so "&Yes" matches "Yes". If
                // no button matches, the box is closed instead.
                Button b = ((Button[])f.GetType().GetField("buttons", bf).GetValue(f)).FirstOrDefault(o => o != null && o.Text.Replace("&", "") == przycisk);
                if (b != null) b.PerformClick(); else f.Close();
            };
            t.Start();
        }

        /// <summary>
        /// Returns the first cell of the first row, parsed from its string form. It serves both
        /// COUNT(*) and single-value queries and throws when the query returns no row.
        /// </summary>
        static int Ile(string sql)
        {
            return Convert.ToInt32(DataBaseEx.QueryDs(sql).Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// Saves the document's fees as a named group, refuses an overwrite, inserts the group
        /// again, sends it to the register, then deletes it.
        /// </summary>
        [Fact]
        public void FeeTemplatesAreSavedInsertedAsOneGroupAndDeletedThroughBazaOplatForm()
        {
            Otworz("fenletec_oplaty.txt", "AKT NOTARIALNY\nKoszty:\n");
            string nazwa = "Darowizna " + Guid.NewGuid().ToString("N").Substring(0, 8);
            List<string> komunikaty = new List<string>();

            // With an empty selection at offset 0 the send shows only the "no fees selected"
            // message, which is komunikaty[0].
            app.Selection.SetRange(0, 0);
            // Nothing selected: the code's message, and nothing saved.
            Odpowiedz("OK", komunikaty);
            Makra.AKT3KBSendOplatyDB();
            Assert.Equal(new[] { "Nie zaznaczono opłat" }, komunikaty);

            // The caret goes just before the final paragraph mark, where the fee group is
            // inserted. The text length is taken after that insertion as the baseline.
            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            Makra.AKT3KBInsertGrupaOplat();
            int dlugosc = doc.Content.Text.Length;
            // The whole content is selected so the save dialog takes every fee in the document.
            app.Selection.SetRange(0, doc.Content.End);
            string przed = null, po = null;
            GdyOtwarte<BazaOplatForm>(f =>
            {
                Znajdz<TextBox>(f, "nazwaTextBox").Text = nazwa;
                Znajdz<Button>(f, "zapiszButton").PerformClick();
                // Saving the reordered fees under the same name again, the overwrite refused: the edited list stays.
                ListView lista = Znajdz<ListView>(f, "oplatyListView");
                lista.Items[0].Selected = true;
                Znajdz<Button>(f, "wDolButton").PerformClick();
                // The third column of the first row is recorded after moving that row down, then
                // compared with the value after the refused second save.
                przed = lista.Items[0].SubItems[2].Text;
                Odpowiedz("No", komunikaty);
                Znajdz<Button>(f, "zapiszButton").PerformClick();
                po = lista.Items[0].SubItems[2].Text;
                f.Close();
            });
            // The macro that shows the form is called only after GdyOtwarte has been set up for
            // it.
            Makra.AKT3KBSendOplatyDB();
            Assert.Equal(przed, po);
            // Index 1, because the first message was the empty-selection one.
            Assert.StartsWith("Lista o podanej nazwie już istnieje.", komunikaty[1]);
            string id = DataBaseEx.QueryDs("SELECT id_listy FROM lista WHERE nazwa_listy='" + nazwa + "'").Tables[0].Rows[0][0].ToString();
            Assert.Equal(1, Ile("SELECT COUNT(*) FROM oplata_dok_lista l JOIN oplata_dok d USING(id_oplaty) WHERE d.rodzaj='oplata_notarialna' AND l.id_listy=" + id));
            // Saving a group must not change the document text.
            Assert.Equal(dlugosc, doc.Content.Text.Length);
            Assert.Equal(7, Connect.AKT3doc.Oplaty.Count);

            // The stored group is inserted at the caret.
            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            GdyOtwarte<BazaOplatForm>(f =>
            {
                ListView grupy = Znajdz<ListView>(f, "grupyOplatListView");
                grupy.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == nazwa).Selected = true;
                Znajdz<Button>(f, "wstawButton").PerformClick();
            });
            Makra.AKT3KBDeleteOplataDB();
            Connect.AKT3doc.ReadAllElements();
            // ReadAllElements re-parses the document after the insertion; the expected count is
            // twice the 7 fees present before.
            Assert.Equal(14, Connect.AKT3doc.Oplaty.Count);
            Assert.True(doc.Content.Text.Length > dlugosc);
            // The stored group stays one group, and the register gets one fee row for each group.
            Assert.Equal(2, Connect.AKT3doc.Oplaty.Cast<ElOplata>().Select(o => o.Gr).Distinct().Count());
            GdyOtwarte<ZapiszDoRepertoriumForm>(f =>
            {
                Odpowiedz("OK", komunikaty);
                Znajdz<Button>(f, "okButton").PerformClick();
            });
            Makra.AKT3KBRepertoriumSend();
            // The newest czynnosc row is the one this send created, and it should hold one fee row
            // per group, so 2.
            Assert.Equal(2, Ile("SELECT COUNT(*) FROM oplata WHERE id_czynnosci=(SELECT MAX(id_czynnosci) FROM czynnosc)"));

            // Deleting the group asks first, then removes it with its fees.
            GdyOtwarte<BazaOplatForm>(f =>
            {
                ListView grupy = Znajdz<ListView>(f, "grupyOplatListView");
                grupy.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == nazwa).Selected = true;
                Odpowiedz("Yes", komunikaty);
                Znajdz<Button>(f, "usunButton").PerformClick();
                f.Close();
            });
            Makra.AKT3KBDeleteOplataDB();
            // Both the list row and its links to fees must be gone after the confirmed delete.
            Assert.Equal(0, Ile("SELECT COUNT(*) FROM lista WHERE nazwa_listy='" + nazwa + "'"));
            Assert.Equal(0, Ile("SELECT COUNT(*) FROM oplata_dok_lista WHERE id_listy=" + id));
        }

        /// <summary>
        /// Offset 19 is just after "zł", so the number to the left of the caret, 1250, is the one
        /// turned into words.
        /// </summary>
        [Fact]
        public void NumberInWordsIsTakenLeftOfTheCaretOrFromTheSelectionAndWritten()
        {
            Otworz("fenletec_slownie.txt", "Cena wynosi 1250 zł\nKoniec\n");
            app.Selection.SetRange(19, 19);
            Makra.AKT3KBInsertDateNumber2();
            // No GdyOtwarte here: the form is found after the macro returns, and Single requires
            // exactly one such form to be open.
            WstawSlownieForm2 f = Application.OpenForms.OfType<WstawSlownieForm2>().Single();
            Assert.Equal("tysiąc dwieście pięćdziesiąt złotych", Znajdz<TextBox>(f, "slownieTextBox").Text);
            Znajdz<Button>(f, "wstawButton").PerformClick();
            Assert.StartsWith("Cena wynosi 1250 zł (tysiąc dwieście pięćdziesiąt złotych)", doc.Content.Text);

            int k = doc.Content.Text.IndexOf("Koniec");
            doc.Content.Text = doc.Content.Text.Insert(k, "Lat 21 ");
            // k+4 to k+6 selects exactly "21" in the inserted "Lat 21 ", so the selection rather
            // than the caret supplies the number.
            app.Selection.SetRange(k + 4, k + 6);
            Makra.AKT3KBInsertDateNumber2();
            f = Application.OpenForms.OfType<WstawSlownieForm2>().Single();
            Znajdz<Button>(f, "wstawButton").PerformClick();
            Assert.Contains("Lat 21 (dwadzieścia jeden) Koniec", doc.Content.Text);
        }

        /// <summary>
        /// Inserts a uniquely named text row so the list entry can be found by name without
        /// clashing with existing rows.
        /// </summary>
        [Fact]
        public void TextFromTheDatabaseIsInsertedAtTheCaret()
        {
            Db.Open();
            string nazwa = "Pouczenie " + Guid.NewGuid().ToString("N").Substring(0, 8);
            DataBaseEx.Query("INSERT INTO tekst (nazwa, tresc) VALUES ('" + nazwa + "', 'Stawający zostali pouczeni.')");
            Otworz("fenletec_tekst.txt", "AKT NOTARIALNY\n\n");
            // Offset 15 is the start of the empty second line, just after "AKT NOTARIALNY" and its
            // line break.
            app.Selection.SetRange(15, 15);
            Makra.AKT3KBInsertTextDB();
            WstawTekstForm f = Application.OpenForms.OfType<WstawTekstForm>().Single();
            ListBox lista = Znajdz<ListBox>(f, "tekstyListBox");
            lista.SelectedIndex = lista.Items.IndexOf(nazwa);
            Znajdz<Button>(f, "wstawButton").PerformClick();
            // Line breaks are normalised to \r so the check holds whichever break character the
            // content uses.
            Assert.StartsWith("AKT NOTARIALNY\rStawający zostali pouczeni.", doc.Content.Text.Replace("\n", "\r"));
        }

        /// <summary>
        /// A trailing space is added to the database name, and the saved configuration must hold it
        /// without the space.
        /// </summary>
        [Fact]
        public void ConnectionSettingsAreSavedTheDatabaseReopenedAndTheKeyCheckedAgain()
        {
            Otworz("fenletec_ip.txt", "AKT\n");
            Office.CommandBarPopup parametry = (Office.CommandBarPopup)app.CommandBars["AKT3"].Controls["Parametry"];
            FENLETEC.DB.BD przed = FENLETEC.DB.BD.SBD;
            GdyOtwarte<IPForm>(f =>
            {
                Assert.Equal(Db.Serwer, f.IP);
                f.Baza = Db.Baza + " ";
                Znajdz<Button>(f, "okButton").PerformClick();
            });
            parametry.Controls["Połączenie z bazą"].Execute();
            // A new static connection object shows that the database was reopened, not kept.
            Assert.NotSame(przed, FENLETEC.DB.BD.SBD);
            Assert.Equal(1, Ile("SELECT 1"));
            EdytorConfiguration.ReadConfiguration();
            Assert.Equal(Db.Baza, EdytorConfiguration.Edytor.Baza);
            // After the key is checked again, "Ustawienia" is disabled while the connection item
            // stays enabled.
            Assert.False(parametry.Controls["Ustawienia"].Enabled);
            Assert.True(parametry.Controls["Połączenie z bazą"].Enabled);
        }

        /// <summary>
        /// The form is shown non-modally, so its Load runs before the temporary table is created on
        /// that same connection.
        /// </summary>
        [Fact]
        public void SettingsRefreshedFromAnEmptyRegisterTellThereAreNone()
        {
            UstawieniaForm form = new UstawieniaForm();
            form.Show();
            // An empty table of stored settings on the connection that the form's Load opened.
            FENLETEC.DB.BD.SExNonQuery("CREATE TEMPORARY TABLE ustawienia_ini (id_ust_ini INT, tresc TEXT)");
            Button odswiez = Znajdz<Button>(form, "LoadIniZDBBT");
            ((TabControl)odswiez.Parent.Parent).SelectedTab = (TabPage)odswiez.Parent;
            List<string> komunikaty = new List<string>();
            Odpowiedz("OK", komunikaty);
            odswiez.PerformClick();
            FENLETEC.DB.BD.SExNonQuery("DROP TEMPORARY TABLE ustawienia_ini");
            Assert.Equal(new[] { "Brak jest jakichkolwiek ustawień w bazie !!!" }, komunikaty);
        }

        /// <summary>
        /// Builds a deed by hand, sends it to the register and reads it back by number. It then
        /// checks three failing sends: a duplicate id, an unknown statistic and a missing database.
        /// </summary>
        [Fact]
        public void DeedIsSentToTheRegisterAndFoundByItsNumberAFailedSaveIsReportedAndTheCountersKept()
        {
            Db.Open();
            long notariusz = RegisterTests.Notariusz("Rejent");
            Otworz("fenletec_rep.txt", "AKT NOTARIALNY\nUmowa darowizny\nJan Kowalski syn Piotra\nJan daruje Ewie samochód.\nKoszty:\n");
            // The ranges 15–30, 31–54 and 55–80 cover exactly the second, third and fourth lines
            // of the text: title, person and paragraph.
            app.Selection.SetRange(15, 30);
            Makra.AKT3KBSelectTytul();
            Connect.AKT3doc.ReadAllElements();
            // The person is created from the selection and added to the document's list directly
            // rather than through a macro, then saved.
            ElOsoba o = new ElOsoba();
            app.Selection.SetRange(31, 54);
            o.Create(app.Selection.Range);
            Connect.AKT3doc.Osoby.Add(o);
            o.Zapisz();
            app.Selection.SetRange(55, 80);
            Makra.AKT3KBSelectParagraf();
            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            Makra.AKT3KBInsertOplataNotarialna();
            Connect.AKT3doc.ReadAllElements();
            Connect.AKT3doc.Oplaty[0].Kwota = 160m;
            Connect.AKT3doc.Oplaty[0].Zapisz();
            Connect.AKT3doc.Statystyki.Glowna = 301;
            Connect.AKT3doc.Statystyki.Zapisz();
            Connect.AKT3doc.Notariusz.Id = notariusz;
            Connect.AKT3doc.Notariusz.Zapisz();

            List<string> komunikaty = new List<string>();
            GdyOtwarte<ZapiszDoRepertoriumForm>(f =>
            {
                // The value set in row 5 of the form's list is expected back as the deed's remarks
                // (Uwagi).
                f.listView1.Items[5].SubItems[1].Text = "bez uwag";
                Odpowiedz("OK", komunikaty);
                Znajdz<Button>(f, "okButton").PerformClick();
            });
            Makra.AKT3KBRepertoriumSend();
            Assert.Equal(new[] { "Dodanie dokumentu do repertorium powiodło się" }, komunikaty);
            long id = Convert.ToInt64(DataBaseEx.QueryDs("SELECT MAX(id_czynnosci) FROM czynnosc").Tables[0].Rows[0][0].ToString());
            // The register number is the document name, "_Czynność_" and the new czynnosc id.
            string numer = "fenletec_rep.txt_Czynność_" + id;
            CzynnoscRepertorium c = CzynnoscRepertorium.Create(numer);
            Assert.Equal(new[] { "Umowa darowizny", "Jan daruje Ewie samochód.", "bez uwag", notariusz.ToString() },
                new[] { c.Dane.Tytul, c.Dane.Tresc.TrimEnd(), c.Dane.Uwagi, c.Dane.IdUslugodawcy.ToString() });
            Assert.Equal("Jan Kowalski syn Piotra", c.Klienci[0].Imie + " " + c.Klienci[0].Nazwisko + " " + c.Klienci[0].Opis);
            Assert.Equal(301, c.Rodzaje[0].Numer);
            Assert.True(c.Rodzaje[0].CzyNadrzedny);
            Assert.Equal(160d, c.Oplaty[0].WynagrodzenieNotariusza);

            // The counters point at a deed already saved: the save fails, is reported, and the counters stay.
            DataBaseEx.Query("UPDATE ostatnie_id SET id_czynnosci=" + id);
            GdyOtwarte<ZapiszDoRepertoriumForm>(f =>
            {
                Odpowiedz("OK", komunikaty);
                Znajdz<Button>(f, "okButton").PerformClick();
            });
            Makra.AKT3KBRepertoriumSend();
            Assert.StartsWith("Nie zapisano dokumentu w repertorium!", komunikaty[1]);
            Assert.Contains("Duplicate", komunikaty[1]);
            // The counter must still hold the id set above, and only one deed may carry the
            // number.
            Assert.Equal(id, Ile("SELECT id_czynnosci FROM ostatnie_id"));
            Assert.Equal(1, Ile("SELECT COUNT(*) FROM czynnosc WHERE numer_repertorium='" + numer + "'"));
            // The counter is moved past the existing id so later sends can succeed again.
            DataBaseEx.Query("UPDATE ostatnie_id SET id_czynnosci=" + (id + 1));

            // A main statistic outside the catalogue: refused, and another connection gets the numbers at once.
            Connect.AKT3doc.Statystyki.Glowna = 309;
            Connect.AKT3doc.Statystyki.Zapisz();
            komunikaty.Clear();
            GdyOtwarte<ZapiszDoRepertoriumForm>(f =>
            {
                Odpowiedz("OK", komunikaty);
                Znajdz<Button>(f, "okButton").PerformClick();
            });
            Makra.AKT3KBRepertoriumSend();
            Assert.Contains("Brak rodzaju o numerze '309'", komunikaty.Single());
            // A second connection with a 3-second lock wait takes the counter row FOR UPDATE.
            // Getting it in time shows the refused send left no lock or open transaction on that
            // row.
            using (FENLETEC.DB.BD inna = new FENLETEC.DB.BD(Db.Serwer, Db.Baza, FENLETEC.DB.BD.DomyslnyUzytkownik, FENLETEC.DB.BD.DomyslneHaslo))
            {
                inna.ExNonQuery("SET innodb_lock_wait_timeout=3");
                inna.ExNonQuery("START TRANSACTION");
                Assert.Equal(id + 1, Convert.ToInt64(inna.ExQueryDS("SELECT id_czynnosci FROM ostatnie_id FOR UPDATE").Tables[0].Rows[0][0]));
                inna.ExNonQuery("COMMIT");
            }

            // A database that does not exist, set in the connection settings: the connection errors, then the add-in's own message.
            komunikaty.Clear();
            // A message box can appear at any point while connecting. Each new box is tagged and
            // handed to Odpowiedz once, so every box in the chain gets answered.
            Timer bledy = new Timer();
            bledy.Interval = 100;
            bledy.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(m => m.GetType().Name == "MessageBoxForm" && m.Visible);
                if (f != null && f.Tag == null)
                {
                    f.Tag = "odpowiedziany";
                    Odpowiedz("OK", komunikaty);
                }
            };
            bledy.Start();
            GdyOtwarte<IPForm>(f =>
            {
                f.Baza = "fenletec_brak";
                Znajdz<Button>(f, "okButton").PerformClick();
            });
            ((Office.CommandBarPopup)app.CommandBars["AKT3"].Controls["Parametry"]).Controls["Połączenie z bazą"].Execute();
            GdyOtwarte<ZapiszDoRepertoriumForm>(f => Znajdz<Button>(f, "okButton").PerformClick());
            Makra.AKT3KBRepertoriumSend();
            bledy.Dispose();
            // The first message comes from the failed connection and the last from the add-in's
            // own failed send.
            Assert.StartsWith("Błąd połączenia z serwerem", komunikaty[0]);
            Assert.StartsWith("Nie zapisano dokumentu w repertorium!", komunikaty.Last());
            // Reopens the test database and checks that the failed send left the counter
            // unchanged.
            Db.Open();
            Assert.Equal(id + 1, Ile("SELECT id_czynnosci FROM ostatnie_id"));
        }

        /// <summary>
        /// Finds the sample file by walking up the directory tree from the test's base directory.
        /// </summary>
        [Fact]
        public void OldDeedFileIsRebuiltAtTheEndOfTheDocument()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "examples/WordHost/sample.akt")))
                d = Path.GetDirectoryName(d.TrimEnd('/', '\\'));
            Otworz("fenletec_stary.txt", "Początek\n");
            app.Selection.SetRange(doc.Content.End - 1, doc.Content.End - 1);
            // Mono's open dialog: the path typed into its file name box, then "Open".
            GdyOtwarte<Form>(f =>
            {
                // The file path is typed into the combo box whose text is empty, then the dialog's
                // "Open" button is clicked.
                f.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = Path.Combine(d, "examples/WordHost/sample.akt");
                f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            Makra.AKT3KBInsertOldAkt();
            string tekst = doc.Content.Text;
            Assert.StartsWith("Początek\r", tekst);
            Assert.Contains("\rAKT NOTARIALNY\r", tekst);
            Assert.True(tekst.IndexOf("\r§ 2.\r") < tekst.IndexOf("\rJan Kowalski daruje Ewie"));
            Assert.Contains("\rPodatek VAT 23% 36,80\r", tekst);
            Assert.DoesNotContain("Kancelaria Notarialna w Krakowie, ul.", tekst);
            AKT3Document a = Connect.AKT3doc;
            a.ReadAllElements();
            Assert.Equal("UMOWA DAROWIZNY", a.Tytul.Text);
            Assert.Equal(new[] { "Jan Kowalski", "Ewa Kowalska" }, a.Osoby.Cast<ElOsoba>().Select(o => o.Imie + " " + o.Nazwisko));
            Assert.StartsWith("córka Adama i Ewy,", a.Osoby[1].Opis);
            Assert.Equal(2, a.Paragrafy.Count);
            Assert.StartsWith("Jan Kowalski oświadcza", a.Paragrafy[0].Text);
            // Fee kinds must come back in document order: notarial fee, VAT, then the sum.
            Assert.Equal(new[] { "oplata_notarialna", "oplata_vat", "suma" }, a.Oplaty.Cast<ElOplata>().Select(o => o.Rodzaj.ToString()));
            Assert.Equal(196.80m, a.Oplaty[2].Kwota);
            // Codes below 47 are old ones, read as 100 more.
            Assert.Equal(112, a.Statystyki.Glowna);
            Assert.Equal(new[] { 101 }, a.Statystyki.Inne);

            // The title is the text item directly followed by the first paragraph, not the one before it.
            string plik = Path.Combine(Path.GetTempPath(), "fenletec_stary.akt");
            File.WriteAllLines(plik, new[] { "wersja|5", "Tekst|center|0|AKT NOTARIALNY", "Tekst|center|0|UMOWA SPRZEDAŻY", "Paragraf|lewostronne|1|Jan sprzedaje Ewie samochód.", "Tekst|lewostronne|0|Akt odczytano." });
            FENLETEC.Classes.OldDocument od = new FENLETEC.Classes.OldDocument();
            od.ParseOld(plik);
            Otworz("fenletec_stary2.txt", "");
            // InsertOldAkt reports success with true.
            Assert.True(Connect.AKT3doc.InsertOldAkt(od));
            Connect.AKT3doc.ReadAllElements();
            Assert.Equal("UMOWA SPRZEDAŻY", Connect.AKT3doc.Tytul.Text);
        }
    }
}
