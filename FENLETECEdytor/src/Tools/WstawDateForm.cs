/*
 * A modal date picker: the caller passes a starting date and, after OK, reads the chosen day
 * through Data.
 */
using System;
using System.Windows.Forms;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Wybor daty czynnosci; data z rokiem 1 (nieustawiona) zaczyna od dzisiejszej.
	/// </summary>
	public class WstawDateForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DateTimePicker dataPicker;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button anulujButton;

		public WstawDateForm(DateTime data)
		{
			InitializeComponent();
			dataPicker.Value = data.Year > 1 ? data : DateTime.Today;
		}

		public DateTime Data
		{
			// Only the date part is returned, so the time of day is dropped.
			get { return dataPicker.Value.Date; }
		}

		private void InitializeComponent()
		{
			this.dataPicker = new System.Windows.Forms.DateTimePicker();
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.dataPicker.Location = new System.Drawing.Point(8, 8);
			this.dataPicker.Name = "dataPicker";
			this.dataPicker.Size = new System.Drawing.Size(230, 20);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(82, 40);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "Wstaw";
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.anulujButton.Location = new System.Drawing.Point(163, 40);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.Text = "Anuluj";
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(246, 72);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataPicker, this.okButton, this.anulujButton });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WstawDateForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Data czynności";
			this.ResumeLayout(false);
		}
	}
}
