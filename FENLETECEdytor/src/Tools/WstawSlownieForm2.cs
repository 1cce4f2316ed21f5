/*
 * A tool window that spells out a number and types the result into the Word selection. Setting
 * Text fills the number box, and its change event recomputes the words through Wartosc and
 * Slownie. Wstaw writes the words into the document and closes the window, but does nothing when
 * the text does not parse.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using FENLETEC.Classes;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Pokazuje liczbe slownie i wpisuje ja do dokumentu. TylkoSlownie (liczba z lewej strony
	/// kursora) dopisuje w miejscu kursora tylko "(slownie)"; inaczej zaznaczona liczba zostaje
	/// zastapiona przez "liczba (slownie)". Liczba z "zł" jest kwota w zlotych i groszach.
	/// </summary>
	public class WstawSlownieForm2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox liczbaTextBox;
		private System.Windows.Forms.TextBox slownieTextBox;
		private System.Windows.Forms.CheckBox kwotaCheckBox;
		private System.Windows.Forms.Button wstawButton;
		private System.Windows.Forms.Button zamknijButton;

		public bool TylkoSlownie = false;

		public WstawSlownieForm2()
		{
			InitializeComponent();
		}

		/// <summary>Liczba do zamiany (tytul okna jest staly).</summary>
		public new string Text
		{
			get { return liczbaTextBox.Text; }
			// The number box is set before the check box, so if the check box flips, its change
			// event recomputes again in the right mode. "zł" is searched for in the untrimmed
			// value.
			set
			{
				liczbaTextBox.Text = value.Trim();
				kwotaCheckBox.Checked = value.IndexOf("zł") >= 0;
			}
		}

		private void InitializeComponent()
		{
			this.liczbaTextBox = new System.Windows.Forms.TextBox();
			this.slownieTextBox = new System.Windows.Forms.TextBox();
			this.kwotaCheckBox = new System.Windows.Forms.CheckBox();
			this.wstawButton = new System.Windows.Forms.Button();
			this.zamknijButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.liczbaTextBox.Location = new System.Drawing.Point(8, 8);
			this.liczbaTextBox.Name = "liczbaTextBox";
			this.liczbaTextBox.Size = new System.Drawing.Size(200, 20);
			this.liczbaTextBox.TextChanged += new System.EventHandler(this.Przelicz);
			this.kwotaCheckBox.Location = new System.Drawing.Point(216, 8);
			this.kwotaCheckBox.Name = "kwotaCheckBox";
			this.kwotaCheckBox.Size = new System.Drawing.Size(120, 20);
			this.kwotaCheckBox.Text = "kwota (zł, gr)";
			this.kwotaCheckBox.CheckedChanged += new System.EventHandler(this.Przelicz);
			this.slownieTextBox.Location = new System.Drawing.Point(8, 36);
			this.slownieTextBox.Multiline = true;
			this.slownieTextBox.Name = "slownieTextBox";
			this.slownieTextBox.ReadOnly = true;
			this.slownieTextBox.Size = new System.Drawing.Size(400, 60);
			this.wstawButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.wstawButton.Location = new System.Drawing.Point(252, 104);
			this.wstawButton.Name = "wstawButton";
			this.wstawButton.Size = new System.Drawing.Size(75, 23);
			this.wstawButton.Text = "Wstaw";
			this.wstawButton.Click += new System.EventHandler(this.wstawButton_Click);
			this.zamknijButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.zamknijButton.Location = new System.Drawing.Point(333, 104);
			this.zamknijButton.Name = "zamknijButton";
			this.zamknijButton.Size = new System.Drawing.Size(75, 23);
			this.zamknijButton.Text = "Zamknij";
			this.zamknijButton.Click += new System.EventHandler(this.zamknijButton_Click);
			this.AcceptButton = this.wstawButton;
			this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
			this.CancelButton = this.zamknijButton;
			this.ClientSize = new System.Drawing.Size(416, 136);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.liczbaTextBox, this.kwotaCheckBox, this.slownieTextBox, this.wstawButton, this.zamknijButton });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "WstawSlownieForm2";
			base.Text = "Liczba słownie";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Wartosc liczby z tekstu: cyfry (1.234,56; 1 234,56; 1234.56) albo liczba slownie;
		/// null, gdy to nie liczba.
		/// </summary>
		public static decimal? Wartosc(string tekst)
		{
			string s = "";
			// Digits, commas and dots are kept, and everything else, spaces included, is dropped.
			// A minus is kept only if nothing has been collected yet, so "1 234,56" becomes
			// "1234,56".
			foreach (char c in tekst)
				if (char.IsDigit(c) || c == ',' || c == '.' || c == '-' && s.Length == 0) s += c;
			if (s.Trim('-').Length == 0)
			{
				long l = Utils.liczbaZeSlow(tekst);
				return l < 0 ? (decimal?)null : l;
			}
			// Z przecinkiem: kropki dziela tysiace; bez przecinka kropka dzieli tysiace, gdy po
			// ostatniej sa trzy cyfry albo kropek jest kilka.
			int k = s.LastIndexOf('.');
			// Examples: "1234,56" becomes "1234.56"; "1.234" has three digits after the dot and
			// becomes "1234"; "1234.56" keeps its dot and parses as 1234.56.
			if (s.IndexOf(',') >= 0 || k >= 0 && (s.Length - k == 4 || s.IndexOf('.') != k))
				s = s.Replace(".", "").Replace(',', '.');
			decimal d;
			return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : (decimal?)null;
		}

		private string Slownie()
		{
			decimal? d = Wartosc(liczbaTextBox.Text);
			if (d == null) return "";
			// Without the amount mode the fraction is cut off, so 12.7 is spelled as 12.
			return kwotaCheckBox.Checked ? Utils.kwotaSlownie(d.Value) : Utils.liczbaSlownie((long)decimal.Truncate(d.Value));
		}

		private void Przelicz(object sender, System.EventArgs e)
		{
			slownieTextBox.Text = Slownie();
		}

		private void wstawButton_Click(object sender, System.EventArgs e)
		{
			string slownie = Slownie();
			if (slownie.Length == 0) return;
			if (TylkoSlownie)
			{
				Connect.mWordApp.Application.Selection.TypeText(" (" + slownie + ")");
			}
			else
			{
				Connect.mWordApp.Application.Selection.TypeText(Connect.mWordApp.Application.Selection.Text.TrimEnd() + " (" + slownie + ")");
			}
			Close();
		}

		private void zamknijButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
