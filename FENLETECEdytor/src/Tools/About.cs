/*
 * Shows the add-in assembly's name and version in a modal box. Its OK button is both the accept
 * and the cancel button, so Enter and Esc both close it with OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Okno "O programie": nazwa i wersja dodatku. Znaczenie parametru konstruktora nie wynika
	/// z wywolan (ShowAbout podaje true); okno jest takie samo.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label opisLabel;
		private System.Windows.Forms.Button okButton;

		public About(bool edytor)
		{
			InitializeComponent();
			AssemblyName an = typeof(About).Assembly.GetName();
			opisLabel.Text = "FENLETEC Edytor (" + an.Name + ")\nWersja " + an.Version.ToString();
		}

		private void InitializeComponent()
		{
			this.opisLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.opisLabel.Location = new System.Drawing.Point(8, 8);
			this.opisLabel.Name = "opisLabel";
			this.opisLabel.Size = new System.Drawing.Size(264, 48);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Location = new System.Drawing.Point(197, 60);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.AcceptButton = this.okButton;
			this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(280, 92);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.opisLabel, this.okButton });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "O programie";
			this.ResumeLayout(false);
		}
	}
}
