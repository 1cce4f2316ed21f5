/*
 * Dialog for choosing one main statistic number and several extra ones. The constructor lists the
 * catalogue, Load selects the numbers the caller put into StatystykaGl and StatystykiInne, and OK
 * writes the selection back into those fields. The fields must be set before the form is shown,
 * because Load reads them once. On Cancel they keep the caller's values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Wybor statystyki glownej i statystyk dodatkowych czynnosci z katalogu rodzajow
	/// (ListaDostepnychRodzajow). Numery spoza katalogu, zapisane w dokumencie, zostaja na liscie.
	/// </summary>
	public class OkreslanieStatystykiForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox glownaComboBox;
		private System.Windows.Forms.CheckedListBox inneCheckedListBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button anulujButton;

		/// <summary>Numer statystyki glownej; -1 = brak.</summary>
		public int StatystykaGl = -1;
		public List<int> StatystykiInne = new List<int>();

		private class Pozycja
		{
			public int Numer;
			public string Nazwa;
			public Pozycja(int numer, string nazwa) { Numer = numer; Nazwa = nazwa; }
			/// <summary>
			/// Negative numbers show only the name, so -1 appears as "(brak)", while 5 named X
			/// shows as "5 - X".
			/// </summary>
			public override string ToString() { return Numer < 0 ? Nazwa : Numer.ToString() + " - " + Nazwa; }
		}

		public OkreslanieStatystykiForm()
		{
			InitializeComponent();
			glownaComboBox.Items.Add(new Pozycja(-1, "(brak)"));
			foreach (Rodzaj r in ListaDostepnychRodzajow.Create())
			{
				glownaComboBox.Items.Add(new Pozycja((int)r.Numer, r.Nazwa));
				inneCheckedListBox.Items.Add(new Pozycja((int)r.Numer, r.Nazwa));
			}
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.glownaComboBox = new System.Windows.Forms.ComboBox();
			this.inneCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(360, 16);
			this.label1.Text = "Statystyka główna";
			this.glownaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.glownaComboBox.Location = new System.Drawing.Point(8, 26);
			this.glownaComboBox.Name = "glownaComboBox";
			this.glownaComboBox.Size = new System.Drawing.Size(360, 21);
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Size = new System.Drawing.Size(360, 16);
			this.label2.Text = "Statystyki dodatkowe";
			this.inneCheckedListBox.CheckOnClick = true;
			this.inneCheckedListBox.Location = new System.Drawing.Point(8, 74);
			this.inneCheckedListBox.Name = "inneCheckedListBox";
			this.inneCheckedListBox.Size = new System.Drawing.Size(360, 184);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(212, 266);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.anulujButton.Location = new System.Drawing.Point(293, 266);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.Text = "Anuluj";
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(376, 298);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.glownaComboBox, this.label2, this.inneCheckedListBox, this.okButton, this.anulujButton });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OkreslanieStatystykiForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Statystyka czynności";
			this.Load += new System.EventHandler(this.OkreslanieStatystykiForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>Zwraca indeks pozycji o numerze nr, dopisujac ja, gdy jej nie ma.</summary>
		private int Indeks(System.Collections.IList items, int nr)
		{
			for (int i = 0; i < items.Count; i++)
				if (((Pozycja)items[i]).Numer == nr) return i;
			// IList.Add returns the new item's index, so a number missing from the catalogue is
			// appended and selected or checked at once.
			return items.Add(new Pozycja(nr, "(spoza katalogu)"));
		}

		private void OkreslanieStatystykiForm_Load(object sender, System.EventArgs e)
		{
			glownaComboBox.SelectedIndex = Indeks(glownaComboBox.Items, StatystykaGl);
			foreach (int nr in StatystykiInne)
				inneCheckedListBox.SetItemChecked(Indeks(inneCheckedListBox.Items, nr), true);
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			StatystykaGl = ((Pozycja)glownaComboBox.SelectedItem).Numer;
			// A new list replaces the one the caller passed instead of changing it.
			StatystykiInne = new List<int>();
			foreach (Pozycja p in inneCheckedListBox.CheckedItems)
				StatystykiInne.Add(p.Numer);
		}
	}
}
