/*
 * Drives the WinForms controls in a live message loop. Each control is hosted in a shown form, key
 * strokes go straight to its window procedure, and modal dialogs are answered by timers that fire
 * inside the dialog's own loop. The first class needs no database. The second opens one in its
 * constructor and points the repertory configuration at it and at a temporary save folder. It then
 * saves clients and deeds and checks that edits made through the controls reach the business
 * objects and the tables.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls.Common;
using FENLETEC.Controls.Repertorium;
using FENLETEC.DB;
using FENLETEC.Classes.Workers;
using FENLETEC.Controls;
using FENLETEC.Controls.Shared;
using Xunit;
using Oplata = FENLETEC.Classes.DataBase.Oplata;

namespace FENLETEC.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Showing the form creates the window handles, and DoEvents lets the creation and layout
        /// messages run before the test touches the control. Callers dispose the returned form,
        /// which also disposes the hosted control.
        /// </summary>
        internal static Form Okno(Control c)
        {
            Form f = new Form();
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        // A key stroke as the window system hands it to the control.
        static void Klawisz(Control c, char znak)
        {
            // Key down, character and key up, in that order, using the standard Win32 message
            // codes. Only the character message carries the typed char. The other two carry its
            // upper-case form as the virtual-key code, which equals the char for letters and
            // digits.
            foreach (int msg in new[] { 0x100, 0x102, 0x101 })
            {
                Message m = Message.Create(c.Handle, msg, (IntPtr)(msg == 0x102 ? znak : char.ToUpper(znak)), IntPtr.Zero);
                // Dispatching through WindowTarget skips the message queue, so each message is
                // handled at once and the text can be checked right after the loop.
                c.WindowTarget.OnMessage(ref m);
            }
        }

        [Fact]
        public void StatusShowsAnIconForEachState()
        {
            Status s = new Status();
            using (Okno(s))
            {
                // The write-error and loading states share one 16-pixel image object, which
                // Assert.Same checks by reference. The not-applicable state swaps in another
                // image.
                s.UstawStatus(FlagiStatus.flaga_blad_zapisu);
                Assert.Equal(16, s.StatusPicture.Image.Width);
                System.Drawing.Image obraz = s.StatusPicture.Image;
                s.UstawStatus(FlagiStatus.flaga_wczytywanie);
                Assert.Same(obraz, s.StatusPicture.Image);
                s.UstawStatus(FlagiStatus.flaga_nie_dotyczy);
                Assert.NotSame(obraz, s.StatusPicture.Image);
            }
        }

        [Fact]
        public void NumericBoxTakesDigitsAndSpins()
        {
            NumericBox nb = new NumericBox();
            using (Okno(nb))
            {
                TextBox tb = nb.Controls.OfType<TextBox>().Single();
                // With the box cleared, the letter among the typed keys is refused and only the
                // digits stay.
                tb.Text = "";
                foreach (char z in "12a3")
                    Klawisz(tb, z);
                Assert.Equal("123", tb.Text);
                // Setting the inner scroll bar below zero counts as one step up, so 123 becomes
                // 124.
                nb.Controls.OfType<VScrollBar>().Single().Value = -1;
                Assert.Equal(124, nb.Value);
            }
        }

        [Fact]
        public void CalcRowBecomesThePickedPanelWhichComputesItsFee()
        {
            // The list starts with one empty row. Each pick in that row's combo box inserts the
            // chosen panel just before it, so the empty row stays last.
            Panel lista = new Panel();
            lista.Controls.Add(new CalcBrakPanel());
            Type[] panele = { typeof(CalcOplataNotPanel), typeof(CalcWypisyPanel), typeof(CalcOplataKWPanel), typeof(CalcOplataPCCPanel),
                typeof(CalcOplataSadPanel), typeof(CalcOplataSDPanel), typeof(CalcInnePanel), typeof(CalcOplataSkarbPanel), typeof(CalcUwagiPanel) };
            using (Okno(lista))
            {
                // Item i of the empty row's combo yields panele[i - 1]. After each pick that combo
                // shows 'brak' again, ready for the next pick.
                for (int i = 1; i <= panele.Length; i++)
                {
                    ComboBox pusty = lista.Controls[lista.Controls.Count - 1].Controls.OfType<ComboBox>().Single();
                    pusty.SelectedIndex = i;
                    Control nowy = lista.Controls[lista.Controls.Count - 2];
                    Assert.IsType(panele[i - 1], nowy);
                    Assert.Equal(pusty.Items[i], nowy.Controls.OfType<ComboBox>().Single().Text);
                    Assert.Equal("brak", pusty.Text);
                }
                // Nine picked panels plus the empty row. Row 0 now holds CalcOplataNotPanel, row 3
                // CalcOplataPCCPanel, row 4 CalcOplataSadPanel and row 5 CalcOplataSDPanel, and
                // each can be cast to CalcBrakPanel.
                Assert.Equal(10, lista.Controls.Count);

                int zmiany = 0;
                // The handler is attached after the first entry, so only the second entry is
                // counted. That entry writes the same amount with a decimal comma and raises
                // OnAnyValueChanged exactly once.
                CalcBrakPanel not = Wpisz(lista, 0, "50000");
                not.OnAnyValueChanged += delegate { zmiany++; };
                Wpisz(lista, 0, "50000,0");
                Assert.Equal(1, zmiany);
                // 910 matches FCalcTaksa for 50000, 209.3 is 910 × 0.23, and 1119.3 is their sum.
                Assert.Equal(910, not.KwotaNotarialna, 6);
                Assert.Equal(209.3, not.KwotaPodatku, 6);
                Assert.Equal(1119.3, not.KwotaBrutto, 6);
                Assert.Equal(2000, Wpisz(lista, 3, "100000").KwotaPCC, 6);
                Assert.Equal(1500, Wpisz(lista, 4, "20000").KwotaSadowa, 6);
                Assert.Equal(1483.28, Wpisz(lista, 5, "30000").KwotaSD, 6);
            }
        }

        /// <summary>
        /// Writes into the first text box of the panel in the given row and returns the panel as
        /// CalcBrakPanel, so any fee property can be read from it.
        /// </summary>
        static CalcBrakPanel Wpisz(Panel lista, int wiersz, string wartosc)
        {
            CalcBrakPanel panel = (CalcBrakPanel)lista.Controls[wiersz];
            panel.Controls.OfType<TextBox>().First().Text = wartosc;
            return panel;
        }
    }

    /// <summary>
    /// Shares the 'db' collection with the other database tests, so none of them uses the database
    /// at the same time.
    /// </summary>
    [Collection("db")]
    public class ControlsDbTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the connection and configuration are set
        /// again before every test. The configuration saved into the temporary folder is what
        /// RepertoriumConfiguration.Load reads back in the font check.
        /// </summary>
        public ControlsDbTests()
        {
            Db.Open();
            RepertoriumConfiguration.SavePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fenletec-controls");
            RepertoriumConfiguration.IP = Db.Serwer;
            RepertoriumConfiguration.Baza = Db.Baza;
            RepertoriumConfiguration.Save();
        }

        /// <summary>
        /// Searches all nested controls by name and takes the first match. A missing name ends in
        /// an index exception, not null.
        /// </summary>
        internal static T Znajdz<T>(Control okno, string nazwa) where T : Control
        {
            return (T)okno.Controls.Find(nazwa, true)[0];
        }

        // Drives the modal T that opens next, from the window loop, as its user would.
        internal static void GdyOtwarte<T>(Action<T> akcja) where T : Form
        {
            // A WinForms timer ticks on the UI thread, and ShowDialog keeps pumping messages, so
            // the tick runs while the dialog blocks the test. Arm it before the call that opens
            // the dialog, because that call does not return until the dialog closes.
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                T f = Application.OpenForms.OfType<T>().LastOrDefault();
                // Until a matching form is up and visible, the tick does nothing and waits for the
                // next 100 ms round.
                if (f == null || !f.Visible)
                    return;
                // The timer is disposed before the action runs, so the action runs once even if it
                // opens further dialogs.
                t.Dispose();
                akcja(f);
            };
            t.Start();
        }

        // The field after the label with the given text.
        static Control Pole(Control okno, string etykieta)
        {
            // Relies on the field being the control that follows its label in the same Controls
            // collection. First throws when no label has exactly that text.
            Control l = okno.Controls.OfType<Label>().First(c => c.Text == etykieta);
            return okno.Controls[okno.Controls.IndexOf(l) + 1];
        }

        internal static Button Przycisk(Control okno, string tekst)
        {
            return okno.Controls.OfType<Button>().First(b => b.Text == tekst);
        }

        internal static Klient ZapiszKlienta(string nazwisko)
        {
            Klient k = new Klient();
            k.Imie = "Ewa";
            k.Nazwisko = nazwisko;
            // The client's insert query takes its id from this OstatnieId, and last.Save then
            // stores the advanced counters, so the calls belong together in this order.
            OstatnieId last = new OstatnieId();
            DataBaseEx.Query(k.Save(last));
            last.Save();
            return k;
        }

        [Fact]
        public void KlientFormPicksAClientFromTheTableAndEditsIt()
        {
            // The tick count makes the surname unique, so the combo finds only this run's client
            // even when the table holds rows from earlier runs.
            string nazwisko = "Wybrana" + DateTime.Now.Ticks;
            Klient zapisany = ZapiszKlienta(nazwisko);
            KlientForm26 okno = new KlientForm26();
            GdyOtwarte<KlientForm26>(f =>
            {
                ComboBox klienci = f.Controls.OfType<ComboBox>().Single();
                klienci.SelectedIndex = klienci.FindStringExact("Ewa " + nazwisko);
                Pole(f, "Opis").Text = "Ewa " + nazwisko + ", zam. Kraków";
                Przycisk(f, "OK").PerformClick();
            });
            // ShowDialog returns only after the timer action has clicked OK.
            Assert.Equal(DialogResult.OK, okno.ShowDialog());
            Assert.Equal(zapisany.IdKlienta, okno.Klient.IdKlienta);
            Assert.Equal(nazwisko, okno.Klient.Nazwisko);
            Assert.Equal("Ewa " + nazwisko + ", zam. Kraków", okno.Klient.Opis);
        }

        [Fact]
        public void OperationDetailsEditsTheDeedsPartiesTextAndAnalysis()
        {
            string nazwisko = "Strona" + DateTime.Now.Ticks;
            ZapiszKlienta(nazwisko);
            // The deed saved by RegisterTests already has one party named Anna, as the later check
            // of c.Klienci shows.
            CzynnoscRepertorium c = CzynnoscRepertorium.Create(RegisterTests.ZapiszCzynnosc(nazwisko, DateTime.Today).Dane.IdCzynnosci);
            c.Dane.Tytul = "Umowa darowizny";
            OperationDetails od = new OperationDetails();
            using (ControlsTests.Okno(od))
            {
                od.Czynnosc = c;
                ListView strony = Znajdz<ListView>(od, "strony");
                ToolStrip pasek = Znajdz<ToolStrip>(od, "operationDetailsToolStrip");
                // Armed first, because clicking the add button opens the client dialog modally and
                // blocks until the action picks the client and clicks OK.
                GdyOtwarte<KlientForm26>(f =>
                {
                    ComboBox klienci = f.Controls.OfType<ComboBox>().Single();
                    klienci.SelectedIndex = klienci.FindStringExact("Ewa " + nazwisko);
                    Przycisk(f, "OK").PerformClick();
                });
                pasek.Items["dodajKlientaTSButton"].PerformClick();
                Assert.Equal(new[] { "Anna", "Ewa" }, c.Klienci.Cast<KlientArchiwum>().Select(k => k.Imie));
                Assert.Equal(2, strony.Items.Count);

                // Editing acts on the selected row, here the second party. Its description reaches
                // both the business object and column 4 of the list.
                strony.Items[1].Selected = true;
                GdyOtwarte<KlientForm26>(f =>
                {
                    Pole(f, "Opis").Text = "obdarowana";
                    Przycisk(f, "OK").PerformClick();
                });
                pasek.Items["edytujKlientaTSButton"].PerformClick();
                Assert.Equal("obdarowana", c.Klienci[1].Opis);
                Assert.Equal("obdarowana", strony.Items[1].SubItems[4].Text);

                strony.Items[1].Selected = false;
                strony.Items[0].Selected = true;
                // Saving opens a form, which is closed unanswered. The first party is then in the
                // client table exactly once.
                GdyOtwarte<Form>(f => f.Close());
                pasek.Items["zapiszdoDBKlientaTSButton"].PerformClick();
                Assert.Equal("1", BD.SExQueryS("SELECT COUNT(*) FROM klient WHERE imie='Anna' AND nazwisko='" + nazwisko + "'"));
                // Delete removes the selected first party. With nothing selected afterwards, both
                // the edit and delete buttons are off.
                pasek.Items["usunKlientaTSButton"].PerformClick();
                Assert.Equal("Ewa", c.Klienci.Cast<KlientArchiwum>().Single().Imie);
                Assert.False(pasek.Items["edytujKlientaTSButton"].Enabled || pasek.Items["usunKlientaTSButton"].Enabled);
                // A double-click on the list's empty area, with no row selected, opens nothing.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(strony, new object[] { EventArgs.Empty });

                RichTextBox tresc = Znajdz<RichTextBox>(od, "tresc");
                tresc.Text = "AKT NOTARIALNY\nStrony: Ewa";
                // The title button puts the deed's title on the second line. The text grows before
                // the selection below is measured, because IndexOf reads the new text.
                Znajdz<Button>(od, "BTtytulDoTresci").PerformClick();
                tresc.Select(tresc.Text.IndexOf("Ewa"), 3);
                // The selected name is wrapped in a pair of <os00> markers in the deed's stored
                // content.
                Znajdz<Button>(od, "zaznaczOS").PerformClick();
                Assert.Equal("AKT NOTARIALNY\nUmowa darowizny\nStrony: <os00>Ewa<os00>", c.Dane.Tresc);

                // The font button opens a form whose first list box holds sizes. Picking 14 and OK
                // stores the size in the saved configuration and applies it to the content box.
                GdyOtwarte<Form>(f =>
                {
                    ListBox rozmiar = f.Controls.OfType<ListBox>().First();
                    rozmiar.SelectedIndex = rozmiar.FindStringExact("14");
                    Przycisk(f, "OK").PerformClick();
                });
                Znajdz<Button>(od, "FontButton").PerformClick();
                RepertoriumConfiguration.Load();
                Assert.Equal(14, RepertoriumConfiguration.NewDocumentFont.Size);
                Assert.Equal(14, tresc.Font.Size);

                Znajdz<TextBox>(od, "analizaOpisTB").Text = "opis analizy";
                Znajdz<TextBox>(od, "analizaUwagiTB").Text = "uwagi";
                ComboBox analityk = Znajdz<ComboBox>(od, "analizaUslugodawcaCB");
                analityk.SelectedIndex = analityk.Items.Count - 2;
                Znajdz<DateTimePicker>(od, "analizaDataDTP").Value = new DateTime(2024, 5, 6);
                // The analysis fields write straight into the deed's data: both texts, the picked
                // provider's id, and the date part of the picker value.
                Assert.Equal(new object[] { "opis analizy", "uwagi", c.Dane.AnalizaUslugodawca, new DateTime(2024, 5, 6) },
                    new object[] { c.Dane.AnalizaOpis, c.Dane.AnalizaUwagi, ((UslugodawcaDaneLite)analityk.SelectedItem).IdUslugodawcy, c.Dane.AnalizaData.Date });
                Assert.NotEqual(0, c.Dane.AnalizaUslugodawca);
            }
        }

        [Fact]
        public void OperationDetailsWithNoDeedTakesAnalysisAndTitleClicks()
        {
            // Runs with no deed set. The analysis fields and the title button must neither throw
            // nor put text into the empty content box.
            RegisterTests.Notariusz("Analityk" + DateTime.Now.Ticks);
            OperationDetails od = new OperationDetails();
            using (ControlsTests.Okno(od))
            {
                Znajdz<TextBox>(od, "analizaOpisTB").Text = "opis analizy";
                Znajdz<TextBox>(od, "analizaUwagiTB").Text = "uwagi";
                Znajdz<DateTimePicker>(od, "analizaDataDTP").Value = new DateTime(2024, 5, 6);
                Znajdz<Button>(od, "BTtytulDoTresci").PerformClick();
                Assert.Equal("", Znajdz<RichTextBox>(od, "tresc").Text);
            }
        }

        [Fact]
        public void PricesFormEditsTheDeedsFeeWithVatFromTheRate()
        {
            string nazwisko = "Oplata" + DateTime.Now.Ticks;
            Klient urzad = new Klient();
            urzad.Nazwa = "Urząd Skarbowy " + nazwisko;
            urzad.Rodzaj = 5;
            OstatnieId last = new OstatnieId();
            DataBaseEx.Query(urzad.Save(last));
            last.Save();
            // The dialog edits the deed's first fee. The asserted values are read from okno.Oplata
            // after the dialog closes.
            CzynnoscRepertoriumZWypisami c = CzynnoscRepertoriumZWypisami.Create(RegisterTests.ZapiszCzynnosc(nazwisko, DateTime.Today).Dane.IdCzynnosci);
            PricesForm okno = new PricesForm();
            okno.Czynnosc = c;
            okno.Oplata = c.Oplaty[0];
            string vat = null;
            object[] litera = null;
            // All editing runs inside one tick while the dialog is modal. The nested GdyOtwarte is
            // armed before PCC_powBT, whose client dialog blocks this tick until that action
            // clicks OK.
            GdyOtwarte<PricesForm>(f =>
            {
                // Captured right after opening: the default rate and its tax, formatted with the
                // current culture just as the assertion formats 69.
                vat = Znajdz<ComboBox>(f, "stavkaVatCB").Text + " " + Znajdz<PriceTextBox>(f, "podatek").Text;
                // A trailing letter makes the amount unreadable. The dialog stays open, and both
                // the fee and the VAT read 0.
                Znajdz<PriceTextBox>(f, "wynagrodzenie").Text = "1970.00x";
                litera = new object[] { f.Visible, f.Oplata.WynagrodzenieNotariusza, f.Oplata.PodatekVAT };
                Znajdz<PriceTextBox>(f, "wynagrodzenie").Text = "1000";
                ComboBox stawki = Znajdz<ComboBox>(f, "stavkaVatCB");
                // At 7% a fee of 1000 gives 70 VAT. This rate is stored with id 5, as the final
                // assertion expects.
                stawki.SelectedIndex = stawki.FindStringExact("VAT 7%");
                Znajdz<PriceTextBox>(f, "cywilny").Text = "2000";
                Znajdz<CheckBox>(f, "spolKaptalowaCheckBox").Checked = true;
                GdyOtwarte<KlientForm26>(k =>
                {
                    ComboBox klienci = k.Controls.OfType<ComboBox>().Single();
                    klienci.SelectedIndex = klienci.FindStringExact(urzad.Nazwa);
                    Przycisk(k, "OK").PerformClick();
                });
                Znajdz<Button>(f, "PCC_powBT").PerformClick();
                ComboBox platnik = Znajdz<ComboBox>(f, "selPlatnikOSComboBox");
                // The payer list offers the deed's parties by first name and surname. Anna comes
                // from the deed that RegisterTests saved.
                platnik.SelectedIndex = platnik.FindStringExact("Anna " + nazwisko);
                Znajdz<Button>(f, "PotwierdzButton").PerformClick();
            });
            Assert.Equal(DialogResult.OK, okno.ShowDialog());
            Assert.Equal("VAT 23% " + 69d.ToString("0.00"), vat);
            Assert.Equal(new object[] { true, 0d, 0d }, litera);
            Oplata o = okno.Oplata;
            Assert.Equal(new object[] { 1000d, 5, 7d, 70d, 2000d, true, urzad.IdKlienta, "Anna" },
                new object[] { o.WynagrodzenieNotariusza, o.IdStawki, o.ProcentPodatku, o.PodatekVAT, o.PodatekOdCzynnosciCywilnoprawnych, o.PccOdSKapitlowej, o.PowiazanieKlientPCC, o.KlientPlatnikOS.Imie });
        }

        [Fact]
        public void VatIsTheFeeTimesTheRateInGrosze()
        {
            // The rate id and percent are set beforehand, so typing the fee alone computes the
            // tax. 123.45 × 23% is 28.3935, kept as 28.39.
            Oplata o = new Oplata();
            o.IdStawki = 7;
            o.ProcentPodatku = 23;
            using (PricesForm f = new PricesForm())
            {
                f.Czynnosc = new CzynnoscRepertoriumZWypisami();
                f.Oplata = o;
                f.Show();
                // ToString uses the current culture, so the typed text carries the decimal
                // separator that culture expects.
                Znajdz<PriceTextBox>(f, "wynagrodzenie").Text = 123.45.ToString();
                Assert.Equal(28.39, o.PodatekVAT);
                ComboBox stawki = Znajdz<ComboBox>(f, "stavkaVatCB");
                // Choosing the exemption keeps the fee but sets both the percent and the VAT to
                // zero.
                stawki.SelectedIndex = stawki.FindStringExact("Zwolniony z VAT");
                Assert.Equal(new[] { 123.45, 0d, 0d }, new[] { o.WynagrodzenieNotariusza, o.ProcentPodatku, o.PodatekVAT });
            }
        }
    }
}
