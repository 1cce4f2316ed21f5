/*
 * A modal multiline text editor. EdytujTekst loads the passed string into the box and shows the
 * dialog. It writes the box back through the ref parameter only when OK closes the dialog, and
 * Escape cancels.
 */
using System;
using System.Windows.Forms;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Edycja tekstu (np. tekstu oplaty w ustawieniach).
	/// </summary>
	public class PobieranieTekstuForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox tekstTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button anulujButton;

		public PobieranieTekstuForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Pokazuje tekst do edycji; po OK zwraca go zmieniony, po Anuluj zostawia bez zmian.
		/// </summary>
		public void EdytujTekst(ref string text)
		{
			tekstTextBox.Text = text;
			if (ShowDialog() == DialogResult.OK)
			{
				text = tekstTextBox.Text;
			}
		}

		private void InitializeComponent()
		{
			this.tekstTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.tekstTextBox.Location = new System.Drawing.Point(8, 8);
			this.tekstTextBox.Multiline = true;
			this.tekstTextBox.Name = "tekstTextBox";
			this.tekstTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tekstTextBox.Size = new System.Drawing.Size(400, 120);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(252, 136);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.anulujButton.Location = new System.Drawing.Point(333, 136);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.Text = "Anuluj";
			this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(416, 168);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.tekstTextBox, this.okButton, this.anulujButton });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PobieranieTekstuForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tekst";
			this.ResumeLayout(false);
		}
	}
}
