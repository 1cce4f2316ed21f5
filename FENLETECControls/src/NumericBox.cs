/*
 * A user control for entering non-negative whole numbers. A right-aligned text box accepts only
 * digits, Enter and Backspace as typed keys, and a small vertical scroll bar next to it steps the
 * number up or down by one. The text box is the only place the number is stored: Value parses the
 * text on every read and writes only non-negative numbers back. When the box loses focus its text
 * is parsed again. Text changes and key releases in the box are forwarded to the OnValueChanged
 * and OnKeyUp events.
 */
namespace FENLETEC.Controls
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for NumericBox.
	/// </summary>
	public class NumericBox : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox textBox;
		private System.Windows.Forms.VScrollBar vScrollBar;
		private System.ComponentModel.IContainer components;

		public event System.EventHandler OnValueChanged;
		public event System.Windows.Forms.KeyEventHandler OnKeyUp;
		private bool vscroll = false;
		private System.Windows.Forms.ToolTip toolTip1;

		private bool price = false;

		/// <summary>
		/// value of the control
		/// </summary>
		public int Value
		{
			get
			{
				try
				{
					// Empty or non-numeric text, or a number outside the int range, makes the
					// conversion throw, so Value reads as 0.
					return Convert.ToInt32(this.textBox.Text);
				}
				catch
				{
					return 0;
				}
			}

			set
			{
				// Negative values are dropped and the text keeps its old content, which is what
				// stops the scroll bar from stepping below zero.
				if (value >= 0)
				{
					this.textBox.Text = value.ToString();
				}
			}
		}

		/// <summary>
		/// value of the control
		/// </summary>
		public override string Text
		{
			get
			{
				return this.textBox.Text;
			}
		}

		public Color BackTextColor
		{
			get
			{
				return this.textBox.BackColor;
			}

			set
			{
				this.textBox.BackColor = value;
			}
		}

		public string ToolTipText
		{
			set
			{
				// Clears the earlier tip so only the newest text is attached, and only to the
				// inner text box.
				this.toolTip1.RemoveAll();
				this.toolTip1.SetToolTip(this.textBox, value);
			}
		}

		public override Color ForeColor
		{
			get
			{
				return this.textBox.ForeColor;
			}

			set
			{
				this.textBox.ForeColor = value;
				base.ForeColor = value;
			}
		}


		public NumericBox()
		{
			// Setting Value to 0 puts "0" into the box as the starting text.
			InitializeComponent();

			this.textBox.TextAlign = HorizontalAlignment.Right;

			this.Value = 0;
		}



		private void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.Control)
			{
				switch (e.KeyValue)
				{
					case (int)Keys.W:
						break;
					case (int)Keys.X:
						this.textBox.Cut();
						break;
					case (int)Keys.C:
						this.textBox.Copy();
						break;
					case (int)Keys.V:
						this.textBox.Paste();
						break;
				}
			}
		}

		private void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			int x = Convert.ToInt32(e.KeyChar);

			// Allows the digits 0 to 9, Enter (13) and Backspace (8); marking any other character
			// as handled keeps it out of the box.
			if ((x >= 48 && x <= 57) || x == 13 ||x == 8)
			{
				e.Handled = false;
			}
			else
				e.Handled = true;
		}

		private void textBox_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				this.Value = Convert.ToInt32(this.textBox.Text);
			}
			catch
			{
				this.Value = 0;
			}

			// Zero, including text that failed to parse, is shown as an empty box rather than "0".
			if (this.Value == 0)
				this.textBox.Text = "";
		}




		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.textBox = new System.Windows.Forms.TextBox();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.textBox.Location = new System.Drawing.Point(0, 2);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(88, 20);
			this.textBox.TabIndex = 0;
			this.textBox.Text = "";
			this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			this.textBox.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Validating);
			this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.textBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
			// 
			// vScrollBar
			// 
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar.LargeChange = 1;
			this.vScrollBar.Location = new System.Drawing.Point(88, 0);
			this.vScrollBar.Maximum = 10;
			this.vScrollBar.Minimum = -10;
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Size = new System.Drawing.Size(16, 24);
			this.vScrollBar.TabIndex = 1;
			this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
			// 
			// NumericBox
			// 
			this.Controls.Add(this.vScrollBar);
			this.Controls.Add(this.textBox);
			this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Name = "NumericBox";
			this.Size = new System.Drawing.Size(104, 24);
			this.ResumeLayout(false);

		}
		#endregion

		private void vScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			this.textBox.Focus();

			// The bar rests at 0 within the range -10 to 10. The up arrow moves it to -1, which
			// adds one; the down arrow moves it to 1, which subtracts one. At Value 0 a down click
			// asks for -1, which the setter ignores.
			if (this.vScrollBar.Value == -1)
				this.Value += 1;
			else if (this.vScrollBar.Value == 1)
				this.Value -= 1;

			this.textBox.SelectAll();

			// Detaching the handler while resetting the bar to 0 keeps the reset from running this
			// method again, so each click counts once.
			this.vScrollBar.ValueChanged -= new EventHandler(vScrollBar_ValueChanged);
			this.vScrollBar.Value = 0;
			this.vScrollBar.ValueChanged += new EventHandler(this.vScrollBar_ValueChanged);
		}

		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			if (this.OnValueChanged != null)
				this.OnValueChanged(sender, e);
		}

		private void textBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.OnKeyUp != null)
				this.OnKeyUp(sender, e);
		}
	}
}
