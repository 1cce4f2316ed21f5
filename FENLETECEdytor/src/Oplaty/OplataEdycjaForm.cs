/*
 * Edits one fee in a dialog. The constructor loads seven controls from the object el.Kopia()
 * returns, and OK parses the fields back into that object, which the caller then reads through
 * Oplata.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using FENLETEC.Edytor.Doc;

namespace FENLETEC.Edytor.Oplaty
{
	/// <summary>
	/// Edycja opłaty: rodzaj, tekst, kwota, stawka, wartość przedmiotu, grupa podatkowa i uwagi.
	/// Zmienia kopię; po OK kopię zwraca Oplata, a przekazana opłata zostaje bez zmian.
	/// </summary>
	public class OplataEdycjaForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox rodzajComboBox;
		private System.Windows.Forms.TextBox tekstTextBox;
		private System.Windows.Forms.TextBox kwotaTextBox;
		private System.Windows.Forms.TextBox stawkaTextBox;
		private System.Windows.Forms.TextBox wartoscTextBox;
		private System.Windows.Forms.TextBox grupaTextBox;
		private System.Windows.Forms.TextBox uwagiTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button anulujButton;

		private ElOplata oplata;

		public ElOplata Oplata
		{
			get { return oplata; }
		}

		public OplataEdycjaForm(ElOplata el)
		{
			InitializeComponent();
			oplata = el.Kopia();
			// Enum.GetValues lists the kinds in order of value, and SelectedItem then picks the
			// current kind by equality.
			foreach (object r in Enum.GetValues(typeof(RodzajOplaty)))
			{
				rodzajComboBox.Items.Add(r);
			}
			rodzajComboBox.SelectedItem = oplata.Rodzaj;
			tekstTextBox.Text = oplata.Text;
			kwotaTextBox.Text = oplata.Kwota.ToString("F");
			stawkaTextBox.Text = oplata.TaxStawka.ToString();
			wartoscTextBox.Text = oplata.SubjectValue.ToString("F");
			grupaTextBox.Text = oplata.TaxGrupa.ToString();
			uwagiTextBox.Text = oplata.Uwagi;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Rows step 28 px, but the 80 px text box takes 88, so y runs 8, 36, 124, 152, 180, 208,
		/// 236 and ends at 264. The buttons therefore sit at 268 in a 300 px client area.
		/// </summary>
		private void InitializeComponent()
		{
			this.rodzajComboBox = new System.Windows.Forms.ComboBox();
			this.tekstTextBox = new System.Windows.Forms.TextBox();
			this.kwotaTextBox = new System.Windows.Forms.TextBox();
			this.stawkaTextBox = new System.Windows.Forms.TextBox();
			this.wartoscTextBox = new System.Windows.Forms.TextBox();
			this.grupaTextBox = new System.Windows.Forms.TextBox();
			this.uwagiTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			string[] etykiety = { "Rodzaj", "Tekst", "Kwota", "Stawka VAT", "Wartość przedmiotu", "Grupa podatkowa", "Uwagi" };
			Control[] pola = { rodzajComboBox, tekstTextBox, kwotaTextBox, stawkaTextBox, wartoscTextBox, grupaTextBox, uwagiTextBox };
			int y = 8;
			for (int i = 0; i < pola.Length; i++)
			{
				Label l = new Label();
				l.Text = etykiety[i];
				l.Location = new System.Drawing.Point(8, y + 3);
				l.Size = new System.Drawing.Size(120, 16);
				pola[i].Location = new System.Drawing.Point(130, y);
				pola[i].Size = new System.Drawing.Size(330, i == 1 ? 80 : 21);
				pola[i].TabIndex = i;
				this.Controls.Add(l);
				this.Controls.Add(pola[i]);
				y += i == 1 ? 88 : 28;
			}
			this.rodzajComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tekstTextBox.Multiline = true;
			this.tekstTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(304, y + 4);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// anulujButton
			// 
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.Location = new System.Drawing.Point(385, y + 4);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.TabIndex = 8;
			this.anulujButton.Text = "Anuluj";
			// 
			// OplataEdycjaForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(470, y + 36);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.anulujButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OplataEdycjaForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Opłata";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Przepisuje pola do kopii; błędna liczba zostawia okno otwarte.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			decimal kwota, wartosc;
			double stawka;
			int grupa;
			// Points become commas before parsing as pl-PL, so "12.5" reads as 12,5. No field
			// changes until all four numbers parse.
			if (!decimal.TryParse(kwotaTextBox.Text.Replace('.', ','), NumberStyles.Number, new CultureInfo("pl-PL"), out kwota)
				|| !double.TryParse(stawkaTextBox.Text.Replace('.', ','), NumberStyles.Number, new CultureInfo("pl-PL"), out stawka)
				|| !decimal.TryParse(wartoscTextBox.Text.Replace('.', ','), NumberStyles.Number, new CultureInfo("pl-PL"), out wartosc)
				|| !int.TryParse(grupaTextBox.Text, out grupa))
			{
				MessageBox.Show("Błędna liczba");
				return;
			}
			oplata.Rodzaj = (RodzajOplaty)rodzajComboBox.SelectedItem;
			oplata.Text = tekstTextBox.Text;
			oplata.Kwota = kwota;
			oplata.TaxStawka = stawka;
			oplata.SubjectValue = wartosc;
			oplata.TaxGrupa = grupa;
			oplata.Uwagi = uwagiTextBox.Text;
			// okButton has no DialogResult of its own, so setting it here is what closes the
			// dialog.
			this.DialogResult = DialogResult.OK;
		}
	}
}
