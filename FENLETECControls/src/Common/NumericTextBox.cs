namespace FENLETEC.Controls.Common
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Entry box for a whole number. Empty text reads as 0; text that is no number throws on reading Value.
	/// </summary>
	public class NumericTextBox : TextBox
	{
		public bool In { get; set; }

		public int Value
		{
			get { return this.Text.Trim().Length == 0 ? 0 : Convert.ToInt32(this.Text); }
			set { this.Text = value.ToString(); }
		}
	}
}
