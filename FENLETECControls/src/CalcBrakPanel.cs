/*
 * Manages one empty fee row in a vertical stack of rows that share a parent control. Picking a fee
 * type in the row's combo box creates the matching fee panel, inserts it at this row's place in
 * the parent's control order and at its Y position, and quietly sets that panel's own combo box to
 * the same type. The empty row then either moves down below the new panel, if it was the last row,
 * or is removed and disposed while the rows after it are restacked. Picking "brak" on an empty row
 * that is not last closes its gap through Usun. The per-category amount fields are public and
 * start at zero, and the virtual value and recalculation members do nothing at this level.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using FENLETEC.Controls;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Base row of the fee calculator: an empty row whose combo box selects the fee type and
	/// replaces the row with the matching panel. Subclasses override WartoscPrzedmiotu, Przelicz
	/// and Initialize.
	/// </summary>
	public class CalcBrakPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Stays null unless the designer adds components, which is why Dispose checks it before
		/// disposing.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The item order set in InitializeComponent is relied on elsewhere: the numbers passed to
		/// ChangeTypIndex are positions in this list, e.g. 1 notarialna, 5 sądowa, 6 SD, 8
		/// skarbowa, 9 uwagi, so reordering or inserting items shifts every one of them.
		/// </summary>
		protected System.Windows.Forms.ComboBox typOplatyCB;

		#region component designer generated code

		/// <summary>
		/// Amounts per fee category, public so that the owning calculator can sum them across rows;
		/// all start at zero.
		/// </summary>
		public double KwotaNotarialna = 0;
		public double KwotaWypisy = 0;
		public double KwotaKW = 0;
		public double KwotaInna = 0;

		public double KwotaPCC = 0;
		public double KwotaSD = 0;

		public double KwotaSkarbowa = 0;
		public double KwotaSadowa = 0;

		/// <summary>
		/// Nothing in this class assigns the net, tax and gross amounts, so they stay zero unless a
		/// derived row or the owning calculator sets them.
		/// </summary>
		public double KwotaNetto = 0;
		public double KwotaPodatku = 0;
		public double KwotaBrutto = 0;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only on an explicit dispose are the managed components released; the base call runs
			// in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.typOplatyCB = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// typOplatyCB
			// 
			this.typOplatyCB.FormattingEnabled = true;
			this.typOplatyCB.Items.AddRange(new object[] {
            "brak",
            "notarialna",
            "za wypisy",
            "notarialna wniosek wpis do KW",
            "PCC",
            "sądowa",
            "SD",
            "inna",
            "skarbowa",
            "uwagi"});
			this.typOplatyCB.Location = new System.Drawing.Point(3, 3);
			this.typOplatyCB.Name = "typOplatyCB";
			this.typOplatyCB.Size = new System.Drawing.Size(120, 21);
			this.typOplatyCB.TabIndex = 0;
			this.typOplatyCB.SelectedIndexChanged += new System.EventHandler(this.typOplatyCB_SelectedIndexChanged);
			// 
			// CalcBrakPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.typOplatyCB);
			this.Name = "CalcBrakPanel";
			this.Size = new System.Drawing.Size(777, 25);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.CalcBrakPanel_Paint);
			this.ResumeLayout(false);

		}

		#endregion

		#region OnChange event

		/// <summary>
		/// Declared virtual so a derived row can override it; nothing in this class raises it.
		/// </summary>
		public virtual event EventHandler OnAnyValueChanged;

		#endregion


		/// <summary>
		/// dowolny GET/SET, bez większego znaczenia - przesłania wartością zapisaną w controls - w dziedziczcych kontrolkach musi być implementowany w zależności od użytek controla
		/// </summary>
		public virtual double WartoscPrzedmiotu { get { return 0; } set { } }

		/// <summary>
		/// InitializeComponent has to run first because Initialize reads typOplatyCB. Initialize is
		/// virtual, so an override in a derived row runs here, before that derived class's own
		/// constructor body.
		/// </summary>
		public CalcBrakPanel()
		{
			InitializeComponent();

			Initialize();
		}

		/// <summary>
		/// With an empty item list the selection is left at -1 and no index is forced.
		/// </summary>
		internal virtual void Initialize()
		{
			// Selects "brak" without firing the change handler, so building a row never replaces
			// it.
			if (typOplatyCB.Items.Count > 0)
				ChangeTypIndex(0);
		}

		private void CalcBrakPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// Drives the row swap: it unhooks itself, reads the chosen type, builds and places the
		/// matching panel in the parent, and then resets and rehooks the combo box. Every branch
		/// below repeats the same placement steps with a different panel class.
		/// </summary>
		private void typOplatyCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Unhooked for the whole method because it resets SelectedIndex at the end, which
			// would otherwise re-enter this handler.
			typOplatyCB.SelectedIndexChanged -= new EventHandler(typOplatyCB_SelectedIndexChanged);

			// Branches compare this text with the exact item strings, so renaming an item in
			// InitializeComponent needs the matching branch renamed as well.
			string selected = typOplatyCB.SelectedItem.ToString();
			// A row with no parent swaps nothing and falls through to the reset to "brak".
			if (this.Parent != null && this.Parent.Controls.Count > 0)
			{
                #region Brak
                if (selected == "brak")
                {
                    // An empty row is removed only when it is not the parent's last control, so
                    // one empty row always stays for adding the next fee.
                    if ((this.Parent != null) && (this.Parent.Controls.Count > 1) && (this.Parent.Controls[this.Parent.Controls.Count - 1] != this))
                        this.Usun();
                }
                #endregion Brak

                #region notarialna
                else if (selected == "notarialna")
                {
                    CalcOplataNotPanel inne_panel = new CalcOplataNotPanel();
                    // The new panel takes this row's index in the parent's control order, which
                    // here matches the vertical order of rows.
                    int index = this.Parent.Controls.IndexOf(this);
                    // lastOne is taken before Add, because Add raises Count and the comparison
                    // would otherwise never match.
                    bool lastOne = false;
                    if (index == this.Parent.Controls.Count - 1)
                        lastOne = true;
                    // Add appends the panel at the end, and SetChildIndex moves it to this row's
                    // index, pushing this row one place later. For example, [A, this, C] becomes
                    // [A, this, C, N] and then [A, N, this, C].
                    this.Parent.Controls.Add(inne_panel);
                    this.Parent.Controls.SetChildIndex(inne_panel, index);
                    // The new panel is still at its default location, normally (0, 0), so its Y
                    // effectively equals this row's Y.
                    inne_panel.Location = new Point(this.Location.X, this.Location.Y - inne_panel.Location.Y);
                    // When this was the last row it stays as the next empty row and moves down by
                    // the new panel's height; otherwise it is removed and the following rows are
                    // restacked under the new one.
                    if (lastOne)
                        this.Location = new Point(this.Location.X, this.Location.Y + inne_panel.Height);
                    else
                    {
                        // After the removal the new panel sits at index and the next row at index
                        // + 1, which is where the restacking loop starts. In the example, [A, N,
                        // C] leaves C to be placed under N.
                        this.Parent.Controls.Remove(this);
                        // The bound is re-read each pass through the new panel's parent, which is
                        // the same control collection this row just left.
                        for (int a = index + 1; a < inne_panel.Parent.Controls.Count; a++)
                        {
                            // Each row is placed directly under its predecessor, e.g. a row at Y
                            // 50 with height 25 puts the next one at Y 75.
                            inne_panel.Parent.Controls[a].Location = new Point(inne_panel.Parent.Controls[a - 1].Location.X, inne_panel.Parent.Controls[a - 1].Location.Y + inne_panel.Parent.Controls[a - 1].Height);
                        }

                    }
                    // Sets the new panel's combo box to its own type without triggering another
                    // swap.
                    inne_panel.ChangeTypIndex(1);

                }
                #endregion notarialna

                #region za wypisy
                else if (selected == "za wypisy")
                {
                    // Same steps as the notarialna branch; only the panel class and the index 2
                    // given to ChangeTypIndex differ.
                    CalcWypisyPanel inne_panel = new CalcWypisyPanel();
                    int index = this.Parent.Controls.IndexOf(this);
                    bool lastOne = false;
                    if (index == this.Parent.Controls.Count - 1)
                        lastOne = true;
                    this.Parent.Controls.Add(inne_panel);
                    this.Parent.Controls.SetChildIndex(inne_panel, index);
                    inne_panel.Location = new Point(this.Location.X, this.Location.Y - inne_panel.Location.Y);
                    if (lastOne)
                        this.Location = new Point(this.Location.X, this.Location.Y + inne_panel.Height);

                    else
                    {
                        this.Parent.Controls.Remove(this);
                        for (int a = index + 1; a < inne_panel.Parent.Controls.Count; a++)
                        {
                            inne_panel.Parent.Controls[a].Location = new Point(inne_panel.Parent.Controls[a - 1].Location.X, inne_panel.Parent.Controls[a - 1].Location.Y + inne_panel.Parent.Controls[a - 1].Height);
                        }
                    }
                    inne_panel.ChangeTypIndex(2);

                }
                #endregion za wypisy

                #region wpis do KW
                else if (selected == "notarialna wniosek wpis do KW")
                {
                    // Same steps again for the land-register entry panel, with index 3 matching
                    // its item position.
                    CalcOplataKWPanel inne_panel = new CalcOplataKWPanel();
                    int index = this.Parent.Controls.IndexOf(this);
                    bool lastOne = false;
                    if (index == this.Parent.Controls.Count - 1)
                        lastOne = true;
                    this.Parent.Controls.Add(inne_panel);
                    this.Parent.Controls.SetChildIndex(inne_panel, index);
                    inne_panel.Location = new Point(this.Location.X, this.Location.Y - inne_panel.Location.Y);
                    if (lastOne)
                        this.Location = new Point(this.Location.X, this.Location.Y + inne_panel.Height);
                    else
                    {
                        this.Parent.Controls.Remove(this);
                        for (int a = index + 1; a < inne_panel.Parent.Controls.Count; a++)
                        {
                            inne_panel.Parent.Controls[a].Location = new Point(inne_panel.Parent.Controls[a - 1].Location.X, inne_panel.Parent.Controls[a - 1].Location.Y + inne_panel.Parent.Controls[a - 1].Height);
                        }
                    }
                    inne_panel.ChangeTypIndex(3);

                }
                #endregion wpis do KW

                #region PCC
                else if (selected == "PCC")
                {
                    // Same steps for the PCC panel, selected as item 4.
                    CalcOplataPCCPanel inne_panel = new CalcOplataPCCPanel();
                    int index = this.Parent.Controls.IndexOf(this);
                    bool lastOne = false;
                    if (index == this.Parent.Controls.Count - 1)
                        lastOne = true;
                    this.Parent.Controls.Add(inne_panel);
                    this.Parent.Controls.SetChildIndex(inne_panel, index);
                    inne_panel.Location = new Point(this.Location.X, this.Location.Y - inne_panel.Location.Y);
                    if (lastOne)
                        this.Location = new Point(this.Location.X, this.Location.Y + inne_panel.Height);
                    else
                    {
                        this.Parent.Controls.Remove(this);
                        for (int a = index + 1; a < inne_panel.Parent.Controls.Count; a++)
                        {
                            inne_panel.Parent.Controls[a].Location = new Point(inne_panel.Parent.Controls[a - 1].Location.X, inne_panel.Parent.Controls[a - 1].Location.Y + inne_panel.Parent.Controls[a - 1].Height);
                        }
                    }
                    inne_panel.ChangeTypIndex(4);
                }
                #endregion PCC

                #region SD
                else if (selected == "SD")
                {
                    // Same steps for the SD panel. Its index 6 follows the item list, where SD
                    // comes after "sądowa", not the order of these branches.
                    CalcOplataSDPanel inne_panel = new CalcOplataSDPanel();
                    int index = this.Parent.Controls.IndexOf(this);
                    bool lastOne = false;
                    if (index == this.Parent.Controls.Count - 1)
                        lastOne = true;
                    this.Parent.Controls.Add(inne_panel);
                    this.Parent.Controls.SetChildIndex(inne_panel, index);
                    inne_panel.Location = new Point(this.Location.X, this.Location.Y - inne_panel.Location.Y);
                    if (lastOne)
                        this.Location = new Point(this.Location.X, this.Location.Y + inne_panel.Height);
                    else
                    {
                        this.Parent.Controls.Remove(this);
                        for (int a = index + 1; a < inne_panel.Parent.Controls.Count; a++)
                        {
                            inne_panel.Parent.Controls[a].Location = new Point(inne_panel.Parent.Controls[a - 1].Location.X, inne_panel.Parent.Controls[a - 1].Location.Y + inne_panel.Parent.Controls[a - 1].Height);
                        }
                    }
                    inne_panel.ChangeTypIndex(6);

                }
                #endregion SD

                #region skarbowa
                else if (selected == "skarbowa")
                    {
                        // Same steps for the skarbowa panel, whose item position is 8.
                        CalcOplataSkarbPanel inne_panel = new CalcOplataSkarbPanel();
                        int index = this.Parent.Controls.IndexOf(this);
                        bool lastOne = false;
                        if (index == this.Parent.Controls.Count - 1)
                            lastOne = true;
                        this.Parent.Controls.Add(inne_panel);
                        this.Parent.Controls.SetChildIndex(inne_panel, index);
                        inne_panel.Location = new Point(this.Location.X, this.Location.Y - inne_panel.Location.Y);
                        if (lastOne)
                            this.Location = new Point(this.Location.X, this.Location.Y + inne_panel.Height);
                        else
                        {
                            this.Parent.Controls.Remove(this);
                            for (int a = index + 1; a < inne_panel.Parent.Controls.Count; a++)
                            {
                                inne_panel.Parent.Controls[a].Location = new Point(inne_panel.Parent.Controls[a - 1].Location.X, inne_panel.Parent.Controls[a - 1].Location.Y + inne_panel.Parent.Controls[a - 1].Height);
                            }
                        }
                        inne_panel.ChangeTypIndex(8);
                    }
                #endregion skarbowa

                #region sadowa
                else if (selected == "sądowa")
                    {
                        // Same steps for the sądowa panel, which is item 5 even though its branch
                        // comes after skarbowa.
                        CalcOplataSadPanel inne_panel = new CalcOplataSadPanel();
                        int index = this.Parent.Controls.IndexOf(this);
                        bool lastOne = false;
                        if (index == this.Parent.Controls.Count - 1)
                            lastOne = true;
                        this.Parent.Controls.Add(inne_panel);
                        this.Parent.Controls.SetChildIndex(inne_panel, index);
                        inne_panel.Location = new Point(this.Location.X, this.Location.Y - inne_panel.Location.Y);
                        if (lastOne)
                            this.Location = new Point(this.Location.X, this.Location.Y + inne_panel.Height);
                        else
                        {
                            this.Parent.Controls.Remove(this);
                            for (int a = index + 1; a < inne_panel.Parent.Controls.Count; a++)
                            {
                                inne_panel.Parent.Controls[a].Location = new Point(inne_panel.Parent.Controls[a - 1].Location.X, inne_panel.Parent.Controls[a - 1].Location.Y + inne_panel.Parent.Controls[a - 1].Height);
                            }
                        }
                        inne_panel.ChangeTypIndex(5);
                    }
                #endregion sadowa

                #region inna
                else if (selected == "inna")
                {
                    // Same steps for the "inna" panel, item 7.
                    CalcInnePanel inne_panel = new CalcInnePanel();
                    int index = this.Parent.Controls.IndexOf(this);
                    bool lastOne = false;
                    if (index == this.Parent.Controls.Count - 1)
                        lastOne = true;
                    this.Parent.Controls.Add(inne_panel);
                    this.Parent.Controls.SetChildIndex(inne_panel, index);
                    inne_panel.Location = new Point(this.Location.X, this.Location.Y - inne_panel.Location.Y);
                    if (lastOne)
                        this.Location = new Point(this.Location.X, this.Location.Y + inne_panel.Height);
                    else
                    {
                        this.Parent.Controls.Remove(this);
                        for (int a = index + 1; a < inne_panel.Parent.Controls.Count; a++)
                        {
                            inne_panel.Parent.Controls[a].Location = new Point(inne_panel.Parent.Controls[a - 1].Location.X, inne_panel.Parent.Controls[a - 1].Location.Y + inne_panel.Parent.Controls[a - 1].Height);
                        }
                    }
                    inne_panel.ChangeTypIndex(7);
                }
                #endregion inna

                #region uwagi
                else if (selected == "uwagi")
                {
                    // Same steps for the "uwagi" panel, the last item, index 9.
                    CalcUwagiPanel inne_panel = new CalcUwagiPanel();
                    int index = this.Parent.Controls.IndexOf(this);
                    bool lastOne = false;
                    if (index == this.Parent.Controls.Count - 1)
                        lastOne = true;
                    this.Parent.Controls.Add(inne_panel);
                    this.Parent.Controls.SetChildIndex(inne_panel, index);
                    inne_panel.Location = new Point(this.Location.X, this.Location.Y - inne_panel.Location.Y);
                    if (lastOne)
                        this.Location = new Point(this.Location.X, this.Location.Y + inne_panel.Height);
                    else
                    {
                        this.Parent.Controls.Remove(this);
                        for (int a = index + 1; a < inne_panel.Parent.Controls.Count; a++)
                        {
                            inne_panel.Parent.Controls[a].Location = new Point(inne_panel.Parent.Controls[a - 1].Location.X, inne_panel.Parent.Controls[a - 1].Location.Y + inne_panel.Parent.Controls[a - 1].Height);
                        }
                    }
                    inne_panel.ChangeTypIndex(9);
                }
                #endregion uwagi
                // A row replaced by the picked panel has left its parent and is disposed here.
                if (this.Parent == null)
                    this.Dispose();
			}
			// Resets this row to "brak" so it is ready to choose another fee, whether it stays or
			// was removed.
			typOplatyCB.SelectedIndex = 0;
			// Rehooked only after the reset above, so setting SelectedIndex to 0 did not re-enter
			// this handler. The combo box is rehooked even when this row has just been disposed.
			typOplatyCB.SelectedIndexChanged += new EventHandler(typOplatyCB_SelectedIndexChanged);
		}

		/// <summary>
		/// Removes this row from its parent and shifts every later row up by its height. For
		/// example, rows at Y 0, 25 and 50 with this row at 25 leave the last one at Y 25.
		/// </summary>
		private void Usun()
		{
			if (this.Parent != null && this.Parent.Controls.Count > 0)
			{
				// IndexOf gives -1 if the parent does not list this row; then nothing is shifted,
				// and the row is still removed and disposed.
				int index = this.Parent.Controls.IndexOf(this);
				if (index >= 0)
				{
					// The height is read once before the loop so that each later row moves by the
					// same amount.
					int h = this.Height;
					// Every row after this one moves up by this row's height to close the gap.
					while (index < this.Parent.Controls.Count - 1)
					{
						index++;
						this.Parent.Controls[index].Location = new Point(this.Parent.Controls[index].Location.X, this.Parent.Controls[index].Location.Y - h);
					}
				}
				// Removal comes after the shifting because the loop reaches the siblings through
				// this.Parent, which becomes null once the row is removed.
				this.Parent.Controls.Remove(this);
			}
			// Disposed after leaving the parent; nothing may use this row afterwards.
			this.Dispose();
		}

		/// <summary>
		/// Sets the combo selection without starting a panel swap. Callers use it on freshly
		/// created panels to show their own type. Removing a newly built delegate works because
		/// delegates with the same target and method compare equal, so it detaches the handler
		/// attached in InitializeComponent.
		/// </summary>
		internal void ChangeTypIndex(int index)
		{
			// If the handler is not currently attached, the removal does nothing, and the later +=
			// still attaches exactly one copy.
			typOplatyCB.SelectedIndexChanged -= new EventHandler(typOplatyCB_SelectedIndexChanged);
			// Changes the selection quietly, with the handler detached so no panel swap happens.
			typOplatyCB.SelectedIndex = index;
			typOplatyCB.SelectedIndexChanged += new EventHandler(typOplatyCB_SelectedIndexChanged);
		}

		/// <summary>
		/// Recalculation hook; the empty row has nothing to compute, so the base does nothing.
		/// </summary>
		public virtual void Przelicz()
		{ }
	}
}
