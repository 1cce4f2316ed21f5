namespace FENLETEC.Controls.Common
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Entry box for an amount. Empty text reads as 0; text that is no number throws on reading Value.
	/// </summary>
	public class PriceTextBox : TextBox
	{
		public bool In { get; set; }

		public double Value
		{
			get { return this.Text.Trim().Length == 0 ? 0d : Convert.ToDouble(this.Text); }
			set { this.Text = value.ToString("0.00"); }
		}
	}
}
