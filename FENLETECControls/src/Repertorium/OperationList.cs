/*
 * Shows the operations of a RepertoriumGroups collection as rows of a details list view and
 * reports which operation the user picks. Each operation gets one row, and each group with more
 * than one operation also gets a summary row. The constructor builds an empty list, and assigning
 * Groups rebuilds every row. During a rebuild, attachment counts are read from the database once
 * and then looked up for each operation by its id. Selecting a row maps it back to its operation
 * by matching the row's first column against operation numbers and raises OperationSelected; a
 * double click raises EditOperation.
 */
namespace FENLETEC.Controls.Repertorium
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using FENLETEC;
	using FENLETEC.Classes;
	using FENLETEC.Classes.DataBase;
	using FENLETEC.Classes.Configuration;

	using MySQLDriverCS;

	/// <summary>
	/// Summary description for OperationList.
	/// </summary>
	public sealed class OperationList : System.Windows.Forms.UserControl
	{
		private FENLETEC.Classes.RepertoriumGroups groups;
		private System.Windows.Forms.ListView list;
		private System.Windows.Forms.ColumnHeader Numer;
		private System.Windows.Forms.ColumnHeader Opis;
		private System.Windows.Forms.ColumnHeader Kwota;
		private System.Windows.Forms.ColumnHeader Razem;
		private System.Windows.Forms.ColumnHeader Faktura;
		private System.Windows.Forms.Panel ListPanel;
		private System.Windows.Forms.ColumnHeader Dokumenty;
		private System.Windows.Forms.ColumnHeader Akt;
		private System.Windows.Forms.ColumnHeader Strony;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		
		public FENLETEC.Classes.RepertoriumGroups Groups
		{
			get
			{
				return this.groups;
			}

			set
			{
				this.groups = value;

				InitializeList();
			}
		}

		public System.Windows.Forms.ListView List
		{
			get
			{
				return this.list;
			}
		}

		public event OperationSelectedEventHandler OperationSelected;
		public event EventHandler EditOperation;

		public OperationList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.groups				= null;

			this.InitializeList();
		}


		private void list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// we need exactly one selected item
			if ( this.groups != null  &&  this.list.SelectedItems.Count == 1 )
			{
				ListViewItem selectedItem = this.list.SelectedItems[0];

				// one group
				OperationGroupData group;

				System.Collections.IEnumerator groupEnumerator = this.groups.GetEnumerator();

				while (groupEnumerator.MoveNext())
				{
					group = (OperationGroupData)groupEnumerator.Current;

					// An operation matches when its number is longer than five characters and
					// starts the row's first column, which may carry an appended provider name.
					// Summary rows have an empty first column, so they match nothing.
					foreach (RepertoriumOperationData op in group)
						if (op.Data.NumerRepertorium.Length > 5)
							if (selectedItem.Text.IndexOf(op.Data.NumerRepertorium) == 0)
								if (OperationSelected != null)
								{
									OperationSelected(this, new OperationSelectedEventArgs(op));
				
									return;
								}
				}
			}

			// Reached when no operation matched, when zero or several rows are selected, or when
			// Groups is null, so listeners receive null and can clear their own selection.
			if (this.OperationSelected != null)
				this.OperationSelected(this, new OperationSelectedEventArgs(null));
		}

		private void list_DoubleClick(object sender, System.EventArgs e)
		{
			// Both sender and arguments are passed as null, so handlers have to read the selection
			// from List themselves.
			if (this.EditOperation != null)
				this.EditOperation(null, null);
		}


		private void InitializeList()
		{
			// Rows are always cleared first, so a null Groups leaves the list empty.
			this.list.Items.Clear();

			if (this.groups != null)
			{
				string q = "";
				Hashtable liczby = new Hashtable();
				
				// Counts attachments per operation, only for operations with status 'DZISIEJSZY'.
				// Operations with no attachments return no row here and later show an empty
				// attachments column.
				q = "SELECT czynnosc.id_czynnosci, " +
						"count(zalacznik.nazwa) " +
						"AS liczba_zalacznikow " +
						"FROM czynnosc, zalacznik " +
						"WHERE czynnosc.id_czynnosci = zalacznik.id_czynnosci " +
						"AND status = 'DZISIEJSZY'" +
						"GROUP BY czynnosc.id_czynnosci";

				MySQLDataReader mdr = DataBaseEx.Query(q);
				
				// Counts by id: the rows are visited deed by deed, each followed by its copies.
				while (mdr.Read())
				{
					// Both the key and the count are stored as strings, so the lookups below also
					// convert the operation id with ToString.
					liczby[mdr["id_czynnosci"].ToString()] = mdr["liczba_zalacznikow"].ToString();

				}
				// The reader is closed before the provider list is loaded and the rows are built.
				mdr.Close();
			
				// one group of operations

				FENLETEC.Classes.BasicData.ListaUslugodawcow uslugodawcy = 
					new FENLETEC.Classes.BasicData.ListaUslugodawcow();

				uslugodawcy = FENLETEC.Classes.BasicData.ListaUslugodawcow.Create();

				OperationGroupData group;

				ListViewItem summaryItem;

				// one operation
				RepertoriumOperationData operation;

				string snumer;
				string sakt;
				string sstrony;
				string sopis;
				string skwota;
				string srazem;
				string sfaktura;
				string sdokumenty;

				ListViewItem item;
				
				System.Collections.IEnumerator groupEnumerator = this.groups.GetEnumerator();
				
				while (groupEnumerator.MoveNext())
				{
					group = (OperationGroupData)groupEnumerator.Current;

					summaryItem = null;

					if (group.Count > 1)
					{
						// The summary row fills the description, gross amount and total columns.
						// For a group whose first and last operations are numbered 10 and 12, the
						// text reads "Za czynności 10 - 12".
						summaryItem = new ListViewItem(new string[]{"", "", "", "Za czynności " + group[0].Data.NumerRepertorium + " - " + group[group.Count-1].Data.NumerRepertorium, group.GetKwota() + " zł", group.GetRazem() + " zł"});
					
						// With SortujDodawanieCzynnosci off, the summary row goes above its
						// group's rows; otherwise it is added after them, at the end of the loop.
						if ( !RepertoriumConfiguration.Repertorium.SortujDodawanieCzynnosci )
							this.list.Items.Add(summaryItem);
					}

					foreach (RepertoriumOperationData o in group)
					{
						operation = o;

						// first column - combination of "nr_rep" and "nazwa"
						snumer = operation.Data.NumerRepertorium;
						// When NotariuszWDodCzy is set, the NazwaId of the first provider with a
						// matching id is appended in parentheses, and later providers are not
						// checked.
						if (RepertoriumConfiguration.Repertorium.NotariuszWDodCzy)
							foreach (Uslugodawca u in uslugodawcy)
								if (u.IdUslugodawcy == operation.Data.IdUslugodawcy)
								{
									snumer += " (" + u.NazwaId + ")";
									break;
								}


						// second column - "nr_aktu" and rok daty aktu
						if (operation.Data.NumerAktu != 0)
							sakt = operation.Data.NumerAktu + "/" + operation.Data.DataCzynnosci.Year;
						else
							sakt = "";

						// third column - strony
						sstrony = operation.Data.Strony.Replace("\n", " ").Replace("\r", "").Replace("\t", " ").Replace("--", "");

						// fourth column - sdescription
						sopis = operation.Data.Tytul.Replace("\n", " ").Replace("\r", "").Replace("\t", " ").Replace("--", "");

						// fifth column - charges.brutto
						skwota = operation.Prices.KwotaBrutto();

						// sixth column 7.A + 9.A + 10.A + 11.A + 12.A + 15.
						srazem = operation.Prices.Razem();

						// seventh column - faktura
						sfaktura = operation.Data.DaneFaktury;

						// eighth column - number of attachments
						sdokumenty = "";
						if (liczby.Contains(operation.Data.IdCzynnosci.ToString()))
						{
							sdokumenty = (string)liczby[operation.Data.IdCzynnosci.ToString()];
						}

						item = new ListViewItem(new string[] {snumer, sakt, sstrony, sopis, skwota, srazem, sfaktura, sdokumenty});

						// Rows with an act number show that column in red. UseItemStyleForSubItems
						// has to be false, or the item's own style overrides the sub-item colour.
						if (sakt != "")
						{
							item.SubItems[1].ForeColor = Color.Red;
							item.UseItemStyleForSubItems = false;
						}

						this.list.Items.Add(item);
					}

					if (group.Count > 1  &&  RepertoriumConfiguration.Repertorium.SortujDodawanieCzynnosci)
						this.list.Items.Add(summaryItem);
				}
			}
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
			this.list = new System.Windows.Forms.ListView();
			this.Numer = new System.Windows.Forms.ColumnHeader();
			this.Akt = new System.Windows.Forms.ColumnHeader();
			this.Strony = new System.Windows.Forms.ColumnHeader();
			this.Opis = new System.Windows.Forms.ColumnHeader();
			this.Kwota = new System.Windows.Forms.ColumnHeader();
			this.Razem = new System.Windows.Forms.ColumnHeader();
			this.Faktura = new System.Windows.Forms.ColumnHeader();
			this.Dokumenty = new System.Windows.Forms.ColumnHeader();
			this.ListPanel = new System.Windows.Forms.Panel();
			this.ListPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// list
			// 
			this.list.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					this.Numer,
																					this.Akt,
																					this.Strony,
																					this.Opis,
																					this.Kwota,
																					this.Razem,
																					this.Faktura,
																					this.Dokumenty});
			this.list.FullRowSelect = true;
			this.list.GridLines = true;
			this.list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.list.HideSelection = false;
			this.list.Location = new System.Drawing.Point(8, 8);
			this.list.MultiSelect = false;
			this.list.Name = "list";
			this.list.Size = new System.Drawing.Size(750, 168);
			this.list.TabIndex = 0;
			this.list.UseCompatibleStateImageBehavior = false;
			this.list.View = System.Windows.Forms.View.Details;
			this.list.DoubleClick += new System.EventHandler(this.list_DoubleClick);
			this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
			// 
			// Numer
			// 
			this.Numer.Text = "Numer repertorium";
			this.Numer.Width = 100;
			// 
			// Akt
			// 
			this.Akt.Text = "Numer aktu";
			this.Akt.Width = 80;
			// 
			// Strony
			// 
			this.Strony.Text = "Strony";
			this.Strony.Width = 150;
			// 
			// Opis
			// 
			this.Opis.Text = "Krótki opis czynności";
			this.Opis.Width = 260;
			// 
			// Kwota
			// 
			this.Kwota.Text = "Kwota brutto";
			this.Kwota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Kwota.Width = 90;
			// 
			// Razem
			// 
			this.Razem.Text = "Razem (7+9+10+11+12+15)";
			this.Razem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Razem.Width = 150;
			// 
			// Faktura
			// 
			this.Faktura.Text = "Faktura";
			this.Faktura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Faktura.Width = 90;
			// 
			// Dokumenty
			// 
			this.Dokumenty.Text = "Załączniki";
			this.Dokumenty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Dokumenty.Width = 80;
			// 
			// ListPanel
			// 
			this.ListPanel.Controls.Add(this.list);
			this.ListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListPanel.Location = new System.Drawing.Point(0, 0);
			this.ListPanel.Name = "ListPanel";
			this.ListPanel.Size = new System.Drawing.Size(768, 184);
			this.ListPanel.TabIndex = 1;
			// 
			// OperationList
			// 
			this.Controls.Add(this.ListPanel);
			this.Name = "OperationList";
			this.Size = new System.Drawing.Size(768, 184);
			this.ListPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
