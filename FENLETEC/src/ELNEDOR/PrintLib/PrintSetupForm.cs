/*
 * Shows a fixed dialog built as a two-column table of label and control pairs, filled from the
 * PrintSettings object passed in. Choosing a printer reloads its paper sizes and trays, and the
 * stored paper and tray are preselected by name. OK copies every control back into that same
 * PrintSettings object, while Cancel closes the dialog and leaves it untouched.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Okno ustawień wydruku; OK zapisuje wybór do PrintSettings
    /// </summary>
    public class PrintSetupForm : Form
    {
        /// <summary>
        /// This is the caller's object, not a copy, so Zapisz changes it in place and the caller
        /// sees the new values after OK.
        /// </summary>
        PrintSettings settings;
        ComboBox drukarka = new ComboBox();
        ComboBox papier = new ComboBox();
        ComboBox podajnik = new ComboBox();
        ComboBox zszycie = new ComboBox();
        CheckBox poziomo = new CheckBox();
        CheckBox numery = new CheckBox();
        CheckBox pusta = new CheckBox();
        NumericUpDown pierwsza = new NumericUpDown();
        /// <summary>
        /// The order is left, right, top, bottom, which matches both the mv array and the
        /// Margins(left, right, top, bottom) constructor used in Zapisz.
        /// </summary>
        NumericUpDown[] marginesy = new NumericUpDown[4];

        public PrintSetupForm(PrintSettings settings)
        {
            this.settings = settings;
            Text = "Ustawienia wydruku";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            TableLayoutPanel t = new TableLayoutPanel();
            t.ColumnCount = 2;
            t.Dock = DockStyle.Fill;
            t.AutoSize = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            foreach (ComboBox c in new ComboBox[] { drukarka, papier, podajnik, zszycie })
            {
                // DropDownList permits only listed items, so SelectedItem is either one of the
                // added objects or null.
                c.DropDownStyle = ComboBoxStyle.DropDownList;
                c.Width = 250;
            }
            foreach (string p in PrinterSettings.InstalledPrinters) drukarka.Items.Add(p);
            // The handler is attached before the selection is set, so assigning SelectedItem below
            // already fills the paper and tray lists.
            drukarka.SelectedIndexChanged += delegate { WczytajPapiery(); };
            // An empty PrinterSelected means the system default printer.
            drukarka.SelectedItem = settings.PrinterSelected != "" ? settings.PrinterSelected : new PrinterSettings().PrinterName;
            // If the name is not in the list, the selection stays at -1 and no event fires, so the
            // lists are filled explicitly, using the default printer.
            if (drukarka.SelectedIndex < 0) WczytajPapiery();
            zszycie.Items.AddRange(new object[] { BindType.None, BindType.Left });
            zszycie.SelectedItem = settings.PageBind;
            poziomo.Checked = settings.Landscape;
            numery.Checked = settings.PageNumbers;
            pusta.Checked = settings.FirstEmpty;
            // Maximum must be raised before Value, because the default Maximum is 100 and
            // assigning 150 would throw ArgumentOutOfRangeException. Values must also stay at or
            // above the default Minimum of 0.
            pierwsza.Maximum = 100000;
            pierwsza.Value = settings.FirstPageNumber;
            // With no stored margins, new Margins() supplies 100 on every side, in hundredths of
            // an inch.
            Margins m = settings.Margins ?? new Margins();
            int[] mv = { m.Left, m.Right, m.Top, m.Bottom };
            string[] mn = { "Margines lewy", "Margines prawy", "Margines górny", "Margines dolny" };
            Dodaj(t, "Drukarka", drukarka);
            Dodaj(t, "Papier", papier);
            Dodaj(t, "Podajnik", podajnik);
            Dodaj(t, "Poziomo", poziomo);
            for (int i = 0; i < 4; i++)
            {
                marginesy[i] = new NumericUpDown();
                marginesy[i].Maximum = 10000;
                marginesy[i].Value = mv[i];
                Dodaj(t, mn[i], marginesy[i]);
            }
            Dodaj(t, "Numery stron", numery);
            Dodaj(t, "Pusta pierwsza strona", pusta);
            Dodaj(t, "Numer pierwszej strony", pierwsza);
            Dodaj(t, "Zszycie", zszycie);
            Button ok = new Button();
            ok.Text = "OK";
            // This DialogResult closes the modal form after Click runs Zapisz. AcceptButton makes
            // Enter do the same.
            ok.DialogResult = DialogResult.OK;
            ok.Click += delegate { Zapisz(); };
            Button anuluj = new Button();
            anuluj.Text = "Anuluj";
            anuluj.DialogResult = DialogResult.Cancel;
            Dodaj(t, ok, anuluj);
            AcceptButton = ok;
            CancelButton = anuluj;
            Controls.Add(t);
        }

        void Dodaj(TableLayoutPanel t, string opis, Control c)
        {
            Label l = new Label();
            l.Text = opis;
            l.AutoSize = true;
            Dodaj(t, l, c);
        }

        void Dodaj(TableLayoutPanel t, Control a, Control b)
        {
            // With two columns, the panel places controls left to right, so each added pair fills
            // one row and the label stays in the first column.
            t.Controls.Add(a);
            t.Controls.Add(b);
        }

        void WczytajPapiery()
        {
            PrinterSettings ps = new PrinterSettings();
            // With nothing selected, the default printer is queried.
            if (drukarka.SelectedItem != null) ps.PrinterName = (string)drukarka.SelectedItem;
            papier.Items.Clear();
            podajnik.Items.Clear();
            papier.DisplayMember = "PaperName";
            podajnik.DisplayMember = "SourceName";
            // For an invalid printer both lists stay empty, and Zapisz then keeps the previously
            // stored paper and tray.
            if (!ps.IsValid) return;
            foreach (PaperSize p in ps.PaperSizes)
            {
                papier.Items.Add(p);
                // Matching is by name because each query returns new PaperSize objects. If several
                // names match, the last one stays selected.
                if (settings.PaperSize != null && p.PaperName == settings.PaperSize.PaperName) papier.SelectedItem = p;
            }
            foreach (PaperSource p in ps.PaperSources)
            {
                podajnik.Items.Add(p);
                if (settings.PaperSource != null && p.SourceName == settings.PaperSource.SourceName) podajnik.SelectedItem = p;
            }
        }

        void Zapisz()
        {
            // Null is stored as an empty string, which the constructor reads back as the default
            // printer.
            settings.PrinterSelected = drukarka.SelectedItem == null ? "" : (string)drukarka.SelectedItem;
            if (papier.SelectedItem != null) settings.PaperSize = (PaperSize)papier.SelectedItem;
            if (podajnik.SelectedItem != null) settings.PaperSource = (PaperSource)podajnik.SelectedItem;
            settings.Landscape = poziomo.Checked;
            settings.Margins = new Margins((int)marginesy[0].Value, (int)marginesy[1].Value, (int)marginesy[2].Value, (int)marginesy[3].Value);
            settings.PageNumbers = numery.Checked;
            settings.FirstEmpty = pusta.Checked;
            settings.FirstPageNumber = (int)pierwsza.Value;
            settings.PageBind = (BindType)zszycie.SelectedItem;
        }
    }
}
