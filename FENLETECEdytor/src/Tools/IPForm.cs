/*
 * Dialog for the database server address and database name. The caller fills IP and Baza, shows
 * the form, and on OK reads them back trimmed. Neither button checks the input before closing.
 */
using System;
using System.Windows.Forms;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Adres serwera bazy danych i nazwa bazy.
	/// </summary>
	public class IPForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox ipTextBox;
		private System.Windows.Forms.TextBox bazaTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button anulujButton;

		public IPForm()
		{
			InitializeComponent();
		}

		public string IP
		{
			get { return ipTextBox.Text.Trim(); }
			set { ipTextBox.Text = value; }
		}

		public string Baza
		{
			get { return bazaTextBox.Text.Trim(); }
			set { bazaTextBox.Text = value; }
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ipTextBox = new System.Windows.Forms.TextBox();
			this.bazaTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.Text = "Serwer (IP)";
			this.ipTextBox.Location = new System.Drawing.Point(92, 8);
			this.ipTextBox.Name = "ipTextBox";
			this.ipTextBox.Size = new System.Drawing.Size(180, 20);
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.Text = "Baza";
			this.bazaTextBox.Location = new System.Drawing.Point(92, 36);
			this.bazaTextBox.Name = "bazaTextBox";
			this.bazaTextBox.Size = new System.Drawing.Size(180, 20);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(116, 68);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.anulujButton.Location = new System.Drawing.Point(197, 68);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.Text = "Anuluj";
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(280, 100);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.ipTextBox, this.label2, this.bazaTextBox, this.okButton, this.anulujButton });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IPForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Konfiguracja połączenia";
			this.ResumeLayout(false);
		}
	}
}
