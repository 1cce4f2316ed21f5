/*
 * A tool window that lists saved texts by name and types the chosen one's content at the Word
 * selection. The rows are loaded once, in name order, and list items are added in that same order.
 * A list index is therefore also the row index used for preview and insertion.
 */
using System;
using System.Data;
using System.Windows.Forms;

using FENLETEC.Classes.DataBase;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Teksty zapisane w bazie (tabela tekst); wybrany wstawia w miejscu kursora.
	/// </summary>
	public class WstawTekstForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox tekstyListBox;
		private System.Windows.Forms.TextBox podgladTextBox;
		private System.Windows.Forms.Button wstawButton;
		private System.Windows.Forms.Button zamknijButton;
		private DataTable teksty;

		public WstawTekstForm()
		{
			InitializeComponent();
			teksty = DataBaseEx.QueryDs("SELECT id_tekstu, nazwa, tresc FROM tekst ORDER BY nazwa").Tables[0];
			foreach (DataRow r in teksty.Rows)
				tekstyListBox.Items.Add(r["nazwa"].ToString());
		}

		private void InitializeComponent()
		{
			this.tekstyListBox = new System.Windows.Forms.ListBox();
			this.podgladTextBox = new System.Windows.Forms.TextBox();
			this.wstawButton = new System.Windows.Forms.Button();
			this.zamknijButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.tekstyListBox.Location = new System.Drawing.Point(8, 8);
			this.tekstyListBox.Name = "tekstyListBox";
			this.tekstyListBox.Size = new System.Drawing.Size(180, 199);
			this.tekstyListBox.SelectedIndexChanged += new System.EventHandler(this.tekstyListBox_SelectedIndexChanged);
			this.tekstyListBox.DoubleClick += new System.EventHandler(this.wstawButton_Click);
			this.podgladTextBox.Location = new System.Drawing.Point(196, 8);
			this.podgladTextBox.Multiline = true;
			this.podgladTextBox.Name = "podgladTextBox";
			this.podgladTextBox.ReadOnly = true;
			this.podgladTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.podgladTextBox.Size = new System.Drawing.Size(300, 199);
			this.wstawButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.wstawButton.Location = new System.Drawing.Point(340, 214);
			this.wstawButton.Name = "wstawButton";
			this.wstawButton.Size = new System.Drawing.Size(75, 23);
			this.wstawButton.Text = "Wstaw";
			this.wstawButton.Click += new System.EventHandler(this.wstawButton_Click);
			this.zamknijButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.zamknijButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.zamknijButton.Location = new System.Drawing.Point(421, 214);
			this.zamknijButton.Name = "zamknijButton";
			this.zamknijButton.Size = new System.Drawing.Size(75, 23);
			this.zamknijButton.Text = "Zamknij";
			this.zamknijButton.Click += new System.EventHandler(this.zamknijButton_Click);
			this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
			this.CancelButton = this.zamknijButton;
			this.ClientSize = new System.Drawing.Size(504, 244);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.tekstyListBox, this.podgladTextBox, this.wstawButton, this.zamknijButton });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "WstawTekstForm";
			this.Text = "Wstaw tekst";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		private void tekstyListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tekstyListBox.SelectedIndex >= 0)
				podgladTextBox.Text = teksty.Rows[tekstyListBox.SelectedIndex]["tresc"].ToString();
		}

		private void wstawButton_Click(object sender, System.EventArgs e)
		{
			// The window stays open after inserting, so several texts can be typed in turn; a
			// double-click on the list does the same.
			if (tekstyListBox.SelectedIndex >= 0 && Connect.mWordApp.Application.Selection != null)
				Connect.mWordApp.Application.Selection.TypeText(teksty.Rows[tekstyListBox.SelectedIndex]["tresc"].ToString());
		}

		private void zamknijButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
