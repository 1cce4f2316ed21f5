/*
 * Shows the persons of an ElOsoby collection in a details list and lets the user remove them one
 * at a time. Each row carries the person's Nr in a one-pixel-wide fourth column. The remove
 * handlers read that value back, look the person up with Find, call Usun on it, and then drop it
 * from both the collection and the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FENLETEC.Classes;
using FENLETEC.Edytor.Doc;

namespace FENLETEC.Edytor.Tools
{
	public class OsobaListaForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ListView osobyListView;
		private System.Windows.Forms.Button usunIZamknijButton;
		private System.Windows.Forms.ColumnHeader nazwiskoColumnHeader;
		private System.Windows.Forms.ColumnHeader imieColumnHeader;
		private System.Windows.Forms.ColumnHeader opisColumnHeader;
		private System.Windows.Forms.ColumnHeader docIdColumnHeader;
		private System.Windows.Forms.Button zamknijButton;
		private System.Windows.Forms.Button usunButton;

		/// <summary>
		/// Only the constructor that takes a collection sets this. With the parameterless
		/// constructor it stays null, and loadOsobaList would then fail on it.
		/// </summary>
		ElOsoby Osoby;

		public OsobaListaForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public OsobaListaForm(ElOsoby osoby)
		{
			InitializeComponent();
			Osoby = osoby;
			loadOsobaList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OsobaListaForm));
			this.osobyListView = new System.Windows.Forms.ListView();
			this.nazwiskoColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.imieColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.opisColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.docIdColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.usunIZamknijButton = new System.Windows.Forms.Button();
			this.zamknijButton = new System.Windows.Forms.Button();
			this.usunButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// osobyListView
			// 
			this.osobyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.nazwiskoColumnHeader,
																						this.imieColumnHeader,
																						this.opisColumnHeader,
																						this.docIdColumnHeader});
			this.osobyListView.FullRowSelect = true;
			this.osobyListView.HideSelection = false;
			this.osobyListView.Location = new System.Drawing.Point(0, 0);
			this.osobyListView.MultiSelect = false;
			this.osobyListView.Name = "osobyListView";
			this.osobyListView.Size = new System.Drawing.Size(576, 184);
			this.osobyListView.TabIndex = 0;
			this.osobyListView.UseCompatibleStateImageBehavior = false;
			this.osobyListView.View = System.Windows.Forms.View.Details;
			// 
			// nazwiskoColumnHeader
			// 
			this.nazwiskoColumnHeader.Text = "Nazwisko";
			this.nazwiskoColumnHeader.Width = 107;
			// 
			// imieColumnHeader
			// 
			this.imieColumnHeader.Text = "Imie";
			this.imieColumnHeader.Width = 120;
			// 
			// opisColumnHeader
			// 
			this.opisColumnHeader.Text = "Opis";
			this.opisColumnHeader.Width = 344;
			// 
			// docIdColumnHeader
			// 
			this.docIdColumnHeader.Text = "DocId";
			this.docIdColumnHeader.Width = 1;
			// 
			// usunIZamknijButton
			// 
			this.usunIZamknijButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.usunIZamknijButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.usunIZamknijButton.Location = new System.Drawing.Point(315, 192);
			this.usunIZamknijButton.Name = "usunIZamknijButton";
			this.usunIZamknijButton.Size = new System.Drawing.Size(94, 23);
			this.usunIZamknijButton.TabIndex = 1;
			this.usunIZamknijButton.Text = "Usuń i zamknij";
			this.usunIZamknijButton.Click += new System.EventHandler(this.usunIZamknijButton_Click);
			// 
			// zamknijButton
			// 
			this.zamknijButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.zamknijButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.zamknijButton.Location = new System.Drawing.Point(496, 192);
			this.zamknijButton.Name = "zamknijButton";
			this.zamknijButton.Size = new System.Drawing.Size(75, 23);
			this.zamknijButton.TabIndex = 1;
			this.zamknijButton.Text = "Zamknij";
			// 
			// usunButton
			// 
			this.usunButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.usunButton.Location = new System.Drawing.Point(415, 192);
			this.usunButton.Name = "usunButton";
			this.usunButton.Size = new System.Drawing.Size(75, 23);
			this.usunButton.TabIndex = 2;
			this.usunButton.Text = "Usuń";
			this.usunButton.Click += new System.EventHandler(this.usunButton_Click);
			// 
			// OsobaListaForm
			// 
			this.AcceptButton = this.usunIZamknijButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.CancelButton = this.zamknijButton;
			this.ClientSize = new System.Drawing.Size(578, 224);
			this.Controls.Add(this.usunButton);
			this.Controls.Add(this.usunIZamknijButton);
			this.Controls.Add(this.osobyListView);
			this.Controls.Add(this.zamknijButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OsobaListaForm";
			this.Text = "Usuń osobę";
			this.ResumeLayout(false);

		}
		#endregion

		public void loadOsobaList()
		{
			osobyListView.Items.Clear();
			string[] items = new string[4];
			foreach (ElOsoba o in Osoby)
			{
				items[0] = o.Nazwisko;
				items[1] = o.Imie;
				items[2] = o.Opis;
				// Nr goes into the narrow DocId column so the handlers can map a selected row back
				// to its ElOsoba.
				items[3] = o.Nr.ToString();
				osobyListView.Items.Add(new ListViewItem(items));
			}
		}

		#region Usuwanie osoby

		/// <summary>
		/// usunIZamknijButton has DialogResult OK, so the dialog closes after this runs. usunButton has
		/// none, so the dialog stays open for further removals.
		/// </summary>
		private void usunIZamknijButton_Click(object sender, System.EventArgs e)
		{
			int nr = -1;
			if (osobyListView.SelectedItems.Count != 0)
			{
				// The index is kept from before the removal, so the row that moves into its place
				// gets selected next. For example, with rows 0 to 3, removing row 2 selects the
				// former row 3. If the last row was removed, the index is out of range and nothing
				// is selected.
				nr = osobyListView.SelectedIndices[0];
				int DocId = Convert.ToInt32(osobyListView.SelectedItems[0].SubItems[3].Text);
				ElOsoba osoba = Osoby.Find(DocId);
				if (osoba != null)
				{
					osoba.Usun();
					Osoby.Remove(osoba);
					osobyListView.SelectedItems[0].Remove();
				}
				if (nr > -1 && nr < osobyListView.Items.Count)
				{
					osobyListView.SelectedIndices.Add(nr);
				}
			}
		}

		private void usunButton_Click(object sender, System.EventArgs e)
		{
			int nr = -1;
			if (osobyListView.SelectedItems.Count != 0)
			{
				// These are the same steps as usunIZamknijButton_Click; only the dialog result of
				// the button differs.
				nr = osobyListView.SelectedIndices[0];
				int DocId = Convert.ToInt32(osobyListView.SelectedItems[0].SubItems[3].Text);
				ElOsoba osoba = Osoby.Find(DocId);
				if (osoba != null)
				{
					osoba.Usun();
					Osoby.Remove(osoba);
					osobyListView.SelectedItems[0].Remove();
				}
				if (nr > -1 && nr < osobyListView.Items.Count)
				{
					osobyListView.SelectedIndices.Add(nr);
				}
			}
		}

		#endregion
	}
}
