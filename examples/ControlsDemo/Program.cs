// Example: the register controls on the database that the settings name (rep.ini: IP, Baza).
// The register day's deeds in OperationList, the selected one in OperationDetails, its fee in
// PricesForm, and a fee calculator row (CalcBrakPanel). Edits stay in memory; nothing is saved.
using System;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls;
using FENLETEC.Controls.Repertorium;
using FENLETEC.DB;

namespace ControlsDemo
{
    public class DemoForm : Form
    {
        private readonly OperationList lista = new OperationList();
        private readonly OperationDetails szczegoly = new OperationDetails();
        private readonly Button oplata = new Button();
        private CzynnoscRepertorium wybrana;

        public DemoForm(DateTime dzien)
        {
            Text = "ControlsDemo - " + dzien.ToString("dd-MM-yyyy");
            Width = 1000;
            Height = 850;
            lista.Dock = DockStyle.Top;
            lista.Height = 250;
            lista.OperationSelected += delegate(object s, OperationSelectedEventArgs e) { Pokaz(e.Operation as CzynnoscRepertorium); };
            szczegoly.Dock = DockStyle.Fill;
            oplata.Text = "Opłata...";
            oplata.Dock = DockStyle.Bottom;
            oplata.Click += delegate { Oplata(); };
            Panel kalkulator = new Panel();
            kalkulator.Dock = DockStyle.Bottom;
            kalkulator.Height = 80;
            kalkulator.AutoScroll = true;
            kalkulator.Controls.Add(new CalcBrakPanel());
            Controls.Add(szczegoly);
            Controls.Add(oplata);
            Controls.Add(kalkulator);
            Controls.Add(lista);
            lista.Groups = RepertoriumGroups.Create(dzien);
            Pokaz(null);
        }

        private void Pokaz(CzynnoscRepertorium c)
        {
            wybrana = c;
            szczegoly.Czynnosc = c;
            szczegoly.Enabled = c != null;
            oplata.Enabled = c != null && c.Oplaty.Count > 0;
        }

        /// <summary>The selected deed's first fee in PricesForm, on a duplicate that only OK keeps; a copy's payers are those of its deed.</summary>
        private void Oplata()
        {
            foreach (CzynnoscRepertoriumZWypisami grupa in lista.Groups)
                foreach (CzynnoscRepertorium c in grupa)
                    if (c == wybrana)
                        using (PricesForm f = new PricesForm())
                        {
                            f.Czynnosc = grupa;
                            f.Oplata = new FENLETEC.Classes.DataBase.Oplata(wybrana.Oplaty[0], true);
                            if (f.ShowDialog(this) == DialogResult.OK)
                                wybrana.Oplaty[0] = f.Oplata;
                            return;
                        }
        }

        [STAThread]
        public static void Main()
        {
            BD.SBD = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);
            DateTime dzien;
            using (OstatnieId last = new OstatnieId())
                dzien = last.DataRepertorium == DateTime.MinValue ? DateTime.Today : last.DataRepertorium.Date;
            Application.Run(new DemoForm(dzien));
        }
    }
}
