/*
 * Builds a preview of an act before it is saved to the register: the paragraph texts, six field
 * rows and one line of fee totals per fee group. The caller reads the public tytul, oplaty and
 * listView1 after the dialog. The field rows are fixed by index, and rows 0, 2 and 5 can be edited
 * through PobieranieTekstuForm. OK copies only row 0 back into tytul.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FENLETEC.Edytor.Doc;
using FENLETEC.Edytor.Oplaty;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Podglad czynnosci przed zapisem do repertorium: tresc (teksty paragrafow), dane czynnosci
	/// (wiersz 2 autor i 5 uwagi czyta RepertoriumSend) i grupy oplat zsumowane wg rodzaju.
	/// Tytul, autora i uwagi edytuje sie dwuklikiem wiersza.
	/// </summary>
	public class ZapiszDoRepertoriumForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.RichTextBox trescRichTextBox;
		public System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ListView oplatyListView;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button anulujButton;

		public string tytul;
		/// <summary>Jedna pozycja na grupe oplat, w kolejnosci w dokumencie.</summary>
		public List<DaneGrupyOplat> oplaty = new List<DaneGrupyOplat>();

		public ZapiszDoRepertoriumForm(AKT3Document doc)
		{
			InitializeComponent();
			tytul = doc.Tytul.Text == null ? "" : doc.Tytul.Text;
			for (int i = 0; i < doc.Paragrafy.Count; i++)
				trescRichTextBox.AppendText(doc.Paragrafy[i].Range.Text.Trim().Replace('\r', '\n') + "\n");
			string strony = "";
			foreach (ElOsoba o in doc.Osoby)
				strony += (strony.Length > 0 ? ", " : "") + o.Imie + " " + o.Nazwisko;
			// The main statistic is shown only when it is positive; each further one is appended
			// after ", ".
			string stat = doc.Statystyki.Glowna > 0 ? doc.Statystyki.Glowna.ToString() : "";
			foreach (int s in doc.Statystyki.Inne)
				stat += ", " + s.ToString();
			string[,] wiersze = {
				{ "Tytuł", tytul },
				{ "Data", doc.Data.Value.Year > 1 ? doc.Data.Value.ToString("dd-MM-yyyy") : "" },
				{ "Autor", Environment.UserName },
				{ "Strony", strony },
				{ "Statystyka", stat },
				{ "Uwagi", "" } };
			for (int i = 0; i < wiersze.GetLength(0); i++)
				listView1.Items.Add(new ListViewItem(new string[] { wiersze[i, 0], wiersze[i, 1] }));

			Dictionary<int, DaneGrupyOplat> grupy = new Dictionary<int, DaneGrupyOplat>();
			foreach (ElOplata o in doc.Oplaty)
			{
				DaneGrupyOplat g;
				// A new group goes into the dictionary and the list together, so the list holds
				// one entry per Gr value.
				if (!grupy.TryGetValue(o.Gr, out g))
				{
					g = new DaneGrupyOplat();
					grupy.Add(o.Gr, g);
					oplaty.Add(g);
				}
				// A group's position is the smallest range start among its fees, and its subject
				// value is the largest. For rates and tax groups, the last fee of that kind wins.
				g.pozycjaWDokumencie = Math.Min(g.pozycjaWDokumencie, o.TextRange.Start);
				g.wartoscPrzedmiotu = Math.Max(g.wartoscPrzedmiotu, o.SubjectValue);
				switch (o.Rodzaj)
				{
					// Two notarial fees of 100 and 50 in one group give notarialnaKwota 150. Kinds
					// not listed here add nothing.
					case RodzajOplaty.oplata_notarialna: g.notarialnaKwota += o.Kwota; break;
					case RodzajOplaty.oplata_vat: g.vatKwota += o.Kwota; g.vatStawka = (decimal)o.TaxStawka; break;
					case RodzajOplaty.oplata_sadowa: g.sadowaKwota += o.Kwota; break;
					case RodzajOplaty.oplata_skarbowa: g.skarbowaKwota += o.Kwota; break;
					case RodzajOplaty.oplata_zakw: g.zaKWKwota += o.Kwota; break;
					case RodzajOplaty.oplata_sd: g.sdKwota += o.Kwota; g.grupaPodatkowaSD = o.TaxGrupa; break;
					case RodzajOplaty.oplata_pcc: g.pccKwota += o.Kwota; g.stawkaPCC = o.TaxStawka; break;
				}
			}
			// Sorting by position puts the groups in document order, and the cells follow the
			// column headers set up in InitializeComponent.
			oplaty.Sort(delegate(DaneGrupyOplat a, DaneGrupyOplat b) { return a.pozycjaWDokumencie.CompareTo(b.pozycjaWDokumencie); });
			foreach (DaneGrupyOplat g in oplaty)
				oplatyListView.Items.Add(new ListViewItem(new string[] { g.notarialnaKwota.ToString("F"), g.vatKwota.ToString("F"),
					g.sadowaKwota.ToString("F"), g.skarbowaKwota.ToString("F"), g.sdKwota.ToString("F"), g.pccKwota.ToString("F"), g.zaKWKwota.ToString("F") }));
		}

		private void InitializeComponent()
		{
			this.trescRichTextBox = new System.Windows.Forms.RichTextBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.oplatyListView = new System.Windows.Forms.ListView();
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.trescRichTextBox.Location = new System.Drawing.Point(8, 8);
			this.trescRichTextBox.Name = "trescRichTextBox";
			this.trescRichTextBox.Size = new System.Drawing.Size(560, 140);
			this.listView1.Columns.Add("Pole", 100);
			this.listView1.Columns.Add("Wartość", 440);
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(8, 156);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(560, 120);
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
			foreach (string k in new string[] { "Notarialna", "VAT", "Sądowa", "Skarbowa", "SD", "PCC", "Za KW" })
				this.oplatyListView.Columns.Add(k, 78);
			this.oplatyListView.Location = new System.Drawing.Point(8, 284);
			this.oplatyListView.Name = "oplatyListView";
			this.oplatyListView.Size = new System.Drawing.Size(560, 90);
			this.oplatyListView.View = System.Windows.Forms.View.Details;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(412, 382);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "Zapisz";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.anulujButton.Location = new System.Drawing.Point(493, 382);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.Text = "Anuluj";
			this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(576, 414);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.trescRichTextBox, this.listView1, this.oplatyListView, this.okButton, this.anulujButton });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZapiszDoRepertoriumForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Zapisz do repertorium";
			this.ResumeLayout(false);
		}

		private void listView1_ItemActivate(object sender, System.EventArgs e)
		{
			int i = listView1.SelectedIndices[0];
			// Only the title, author and remarks rows can be changed. After Anuluj in the editor,
			// the cell keeps its old text.
			if (i == 0 || i == 2 || i == 5)
			{
				string s = listView1.Items[i].SubItems[1].Text;
				new PobieranieTekstuForm().EdytujTekst(ref s);
				listView1.Items[i].SubItems[1].Text = s;
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			tytul = listView1.Items[0].SubItems[1].Text;
		}
	}
}
