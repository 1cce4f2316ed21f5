/*
 * A modal dialog with three drop-down lists for notary, deputy and clerk. The constructor fills
 * each list with one shared "(brak)" entry of id -1, followed by the rows read from
 * UslugodawcaListLite. The caller then sets the three Id fields before showing the form, because
 * Load reads them to select the matching entries. OK copies the chosen ids back into the same
 * fields, and Anuluj leaves them as the caller set them.
 */
using System;
using System.Windows.Forms;

using FENLETEC.Classes.BasicData;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Wybor notariusza, zastepcy i referenta czynnosci z tabeli uslugodawca; -1 = brak.
	/// </summary>
	public class WstawNotariuszaForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox[] comboBoxy;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button anulujButton;

		public long IdNotariusza = -1;
		public long IdZastepcy = -1;
		public long IdReferenta = -1;

		public WstawNotariuszaForm()
		{
			InitializeComponent();
			UslugodawcaListLite lista = new UslugodawcaListLite();
			lista.Read();
			UslugodawcaDaneLite brak = new UslugodawcaDaneLite();
			brak.IdUslugodawcy = -1;
			brak.Nazwa = "(brak)";
			foreach (ComboBox cb in comboBoxy)
			{
				cb.Items.Add(brak);
				cb.Items.AddRange(lista.ToArray());
			}
		}

		private void InitializeComponent()
		{
			string[] etykiety = { "Notariusz", "Zastępca", "Referent" };
			this.comboBoxy = new System.Windows.Forms.ComboBox[3];
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			for (int i = 0; i < 3; i++)
			{
				System.Windows.Forms.Label label = new System.Windows.Forms.Label();
				label.Location = new System.Drawing.Point(8, 12 + i * 30);
				label.Size = new System.Drawing.Size(72, 16);
				label.Text = etykiety[i];
				this.comboBoxy[i] = new System.Windows.Forms.ComboBox();
				this.comboBoxy[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.comboBoxy[i].Location = new System.Drawing.Point(84, 8 + i * 30);
				this.comboBoxy[i].Size = new System.Drawing.Size(260, 21);
				this.Controls.Add(label);
				this.Controls.Add(this.comboBoxy[i]);
			}
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(188, 100);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.anulujButton.Location = new System.Drawing.Point(269, 100);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.Text = "Anuluj";
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(352, 132);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.anulujButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WstawNotariuszaForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Notariusz czynności";
			this.Load += new System.EventHandler(this.WstawNotariuszaForm_Load);
			this.ResumeLayout(false);
		}

		private void WstawNotariuszaForm_Load(object sender, System.EventArgs e)
		{
			long[] idy = { IdNotariusza, IdZastepcy, IdReferenta };
			for (int i = 0; i < 3; i++)
			{
				// Id, ktorego nie ma w tabeli, daje "(brak)".
				comboBoxy[i].SelectedIndex = 0;
				foreach (UslugodawcaDaneLite u in comboBoxy[i].Items)
					if (u.IdUslugodawcy == idy[i] && idy[i] > 0)
						comboBoxy[i].SelectedItem = u;
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			IdNotariusza = ((UslugodawcaDaneLite)comboBoxy[0].SelectedItem).IdUslugodawcy;
			IdZastepcy = ((UslugodawcaDaneLite)comboBoxy[1].SelectedItem).IdUslugodawcy;
			IdReferenta = ((UslugodawcaDaneLite)comboBoxy[2].SelectedItem).IdUslugodawcy;
		}
	}
}
