/*
 * A WinForms user control that lists a collection of repertorium operations in a details list,
 * with a read-only text preview of the selected operation's content beside it. Setting Operations
 * or Type rebuilds the rows, and setting Type also rebuilds the columns; both steps read the same
 * type field, so the columns and the cells stay aligned. When exactly one row is selected, the
 * control raises OperationSelected and previews that operation's Tresc. A right-click opens a menu
 * that removes the selected operations from the collection and runs their delete queries. Rows are
 * mapped back to operations by their first-column text, which is used as the key into the
 * collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FENLETEC.Classes;

namespace FENLETEC.Controls
{
	#region class ListAndViewPanel

	/// <summary>
	/// Generyczna kontrolka do wyświetlania list pism, czynności itp. z opcją podglądu
	/// </summary>
	public sealed class ListAndViewPanel : System.Windows.Forms.UserControl
	{

		#region enum ListType

		/// <summary>
		/// Selects the column set: Name shows the name and title, NameAndDate adds the date, and
		/// NameDateAndAuthor adds the author as well.
		/// </summary>
		public enum ListType
		{
			Name,			// nazwa, tytuł
			NameAndDate,		// nazwa, tytuł, data
			NameDateAndAuthor	// nazwa, tytuł, data, autor
		}

		#endregion enum ListType

		#region Private Variables

		/// <summary>
		/// Operation captured on right-click; RemoveMenuItem_Click does nothing while this is null,
		/// and every mouse press resets it.
		/// </summary>
		private FENLETEC.Classes.RepertoriumOperationData operation = null;
		private FENLETEC.Classes.RepertoriumOperations operations = null;

		/// <summary>
		/// The last value passed to SetColumnHeaders; UpdateList reads it to decide which cells
		/// each row gets.
		/// </summary>
		private ListAndViewPanel.ListType type;

		#endregion Private Variables

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Controls

		private System.Windows.Forms.Panel ListViewPanel;
		private System.Windows.Forms.ListView DocumentsList;
		private System.Windows.Forms.Splitter ListViewSplitter;
		private System.Windows.Forms.RichTextBox DocumentsView;
		private System.Windows.Forms.ColumnHeader NameColumnHeader;
		private System.Windows.Forms.ColumnHeader TytulColumnHeader;
		private System.Windows.Forms.ColumnHeader DateColumnHeader;
		private System.Windows.Forms.ColumnHeader AuthorColumnHeader;
		private System.Windows.Forms.ContextMenu RemoveContextMenu;
		private System.Windows.Forms.MenuItem RemoveMenuItem;

		#endregion Controls

		#endregion Component Designer generated code

		/// <summary>
		/// Wyświetlana lista
		/// </summary>
		public System.Windows.Forms.ListView List
		{
			get { return this.DocumentsList; }
		}

		/// <summary>
		/// Miejsce do wyświetlania treści
		/// </summary>
		public System.Windows.Forms.RichTextBox View
		{
			get { return this.DocumentsView; }
		}

		/// <summary>
		/// Typ listy - jakie opcje mają być wyświetlane
		/// </summary>
		public ListAndViewPanel.ListType Type
		{
			get { return type; }
			// SetColumnHeaders stores value in the type field before UpdateList reads it, so the
			// rows are built for the new type rather than the old one.
			set { SetColumnHeaders(value); UpdateList(); }
		}

		/// <summary>
		/// Kolekcja operacji do wyświetlenia
		/// </summary>
		public RepertoriumOperations Operations
		{
			get { return this.operations; }
			set
			{
				this.operations = value;
				// Assigning null leaves the list empty, because UpdateList clears the items and
				// then skips the loop.
				UpdateList();
			}
		}

		/// <summary>
		/// Konstruktor (Domyślnie typ 'nazwa' i 'data')
		/// </summary>
		public ListAndViewPanel()
		{
			// InitializeComponent has to run first because it creates DocumentsList, and the
			// headers have to exist before SetColumnHeaders adds them; no rows are built here
			// because operations is null.
			InitializeComponent();
			InitializeColumnHeaders();
			this.SetColumnHeaders(ListAndViewPanel.ListType.NameAndDate);
			this.operations = null;
		}

		/// <summary>
		/// Konstruktor (Określony typ)
		/// </summary>
		/// <param name="type">Typ kolumn</param>
		public ListAndViewPanel(ListAndViewPanel.ListType type)
		{
			InitializeComponent();
			InitializeColumnHeaders();
			this.SetColumnHeaders(type);
			this.operations = null;
		}

		/// <summary>
		/// Creates the four headers once, each 100 pixels wide; every later SetColumnHeaders call
		/// re-adds these same instances.
		/// </summary>
		private void InitializeColumnHeaders()
		{
			this.NameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.DateColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.AuthorColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.TytulColumnHeader = new System.Windows.Forms.ColumnHeader();

			this.NameColumnHeader.Text = "Nazwa";
			this.NameColumnHeader.Width = 100;

			this.TytulColumnHeader.Text = "Tytuł";
			this.TytulColumnHeader.Width = 100;

			this.DateColumnHeader.Text = "Data";
			this.DateColumnHeader.Width = 100;

			this.AuthorColumnHeader.Text = "Autor";
			this.AuthorColumnHeader.Width = 100;
		}

		private void SetColumnHeaders(ListAndViewPanel.ListType type)
		{
			this.type = type;

			// Clearing first lets the same header objects be added again when the type changes; an
			// enum value outside the three named members leaves the list with no columns.
			DocumentsList.Columns.Clear();

			switch (type)
			{
				case ListAndViewPanel.ListType.Name:
					DocumentsList.Columns.Add(this.NameColumnHeader);
					DocumentsList.Columns.Add(this.TytulColumnHeader);
					break;

				case ListAndViewPanel.ListType.NameAndDate:
					DocumentsList.Columns.Add(this.NameColumnHeader);
					DocumentsList.Columns.Add(this.TytulColumnHeader);
					DocumentsList.Columns.Add(this.DateColumnHeader);
					break;

				case ListAndViewPanel.ListType.NameDateAndAuthor:
					DocumentsList.Columns.Add(this.NameColumnHeader);
					DocumentsList.Columns.Add(this.TytulColumnHeader);											// tytuł
					DocumentsList.Columns.Add(this.DateColumnHeader);											// data
					DocumentsList.Columns.Add(this.AuthorColumnHeader);										// autor
					break;

				default:
					break;															// niewiadomo co
			}
		}

		/// <summary>
		/// zdarzenie zaznaczenia czynności na liście
		/// </summary>
		public event OperationSelectedEventHandler OperationSelected;

		private void UpdateList()
		{
			DocumentsList.Items.Clear();									// czyścimy listą

			if (this.operations != null)
			{
				System.Windows.Forms.ListViewItem item;
				foreach (FENLETEC.Classes.RepertoriumOperationData data in this.operations)
				{
					// The first cell is NumerRepertorium, which is also the key the selection and
					// removal handlers pass to the collection indexer, so that lookup depends on
					// this text.
					item = new System.Windows.Forms.ListViewItem(data.Data.NumerRepertorium);		// pierwsza kolumna zawsze 'nazwa'

					switch (this.type)
					{							
						case ListAndViewPanel.ListType.Name:
							item.SubItems.Add(data.Data.Tytul);									// tytuł
							break;

						case ListAndViewPanel.ListType.NameAndDate:
							item.SubItems.Add(data.Data.Tytul);									// tytuł
							// The date is formatted as a two-digit day and month and a four-digit
							// year, separated by dashes.
							item.SubItems.Add(data.Data.DataCzynnosci.ToString("dd-MM-yyyy"));	// data czynności
							break;

						case ListAndViewPanel.ListType.NameDateAndAuthor:
							item.SubItems.Add(data.Data.Tytul);									// tytuł
							item.SubItems.Add(data.Data.DataCzynnosci.ToString("dd-MM-yyyy"));	// data czynności
							item.SubItems.Add(data.Data.Autor);									// autor
							break;

						// Reached only for a value outside the named members; because
						// SetColumnHeaders adds no columns in that case, these cells have no
						// visible header.
						default:
							item.SubItems.Add(data.Data.NumerRepertorium);						// nazwa
							item.SubItems.Add(data.Data.Tytul);									// tytuł
							break;
					}

					DocumentsList.Items.Add(item);								// i na listą
				}
			}
		}

		private void ListAndViewPanel_Resize(object sender, System.EventArgs e)
		{
			// Keeps a 16-pixel margin on every side and gives the list half of the panel width,
			// while the Fill-docked preview takes the rest; for example, a 712x344 control gives a
			// 680x312 panel and a 340-pixel-wide list.
			ListViewPanel.Location = new Point(16, 16);
			ListViewPanel.Size = new Size(this.Width - 32, this.Height - 32);

			DocumentsList.Size = new Size(ListViewPanel.Width / 2, ListViewPanel.Height);
		}

		private void DocumentsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Only a single selection gets a preview. With zero or several rows selected,
				// subscribers receive a null operation and the preview is cleared, or shows a
				// notice when more than one row is selected. The event is raised before the
				// preview text is set.
				if (DocumentsList.SelectedItems.Count == 1)
				{
					if (OperationSelected != null)
					{
						OperationSelected(this, new OperationSelectedEventArgs(operations[DocumentsList.SelectedItems[0].Text]));
					}
					DocumentsView.Text = operations[DocumentsList.SelectedItems[0].Text].Data.Tresc;
				}
				else
				{
					if (OperationSelected != null)
					{
						OperationSelected(this, new OperationSelectedEventArgs(null));
					}
					DocumentsView.Text = "";
					if (DocumentsList.SelectedItems.Count > 1)
					{
						this.DocumentsView.Text = "Podgląd jest niedostępny, gdy zaznaczonych jest więcej niż jedna czynność";
					}
				}
			}
			catch (System.Exception exc)
			{
				// Any exception from the lookup or from a subscriber is shown as full text in a
				// message box instead of leaving the event handler.
				System.Windows.Forms.MessageBox.Show(exc.ToString());
			}
		}

		private void DocumentsList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// The reset on every press stops a stale operation from enabling removal. The menu
				// opens at the click point only for a right button press with a selection whose
				// first row resolves to an operation.
				operation = null;
				if ((e.Button == System.Windows.Forms.MouseButtons.Right) && (DocumentsList.SelectedItems.Count > 0))
				{
					operation = operations[DocumentsList.SelectedItems[0].Text];

					if (operation != null)
					{
						RemoveContextMenu.Show(DocumentsList, new Point(e.X, e.Y));
					}
				}
			}
			catch (System.Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.ToString());
			}
		}

		private void RemoveMenuItem_Click(object sender, System.EventArgs e)
		{
			if (operation != null)
			{
				try
				{
					// Acts on every selected row, not just the one captured on right-click: each
					// is removed from the collection and then deleted through the query built by
					// its Delete method. The list rows are rebuilt only after the loop, and an
					// exception part-way keeps the earlier removals but skips UpdateList.
					for (int lp = 0; lp < DocumentsList.SelectedItems.Count; ++lp)
					{
						operation = operations[DocumentsList.SelectedItems[lp].Text];
						operations.Remove(operation);
						FENLETEC.Classes.DataBase.DataBaseEx.Query(new FENLETEC.DataBase.Queries(operation.Delete()));
						operation = null;
	
						this.DocumentsView.Text = "";
					}

					this.UpdateList();
					MessageBox.Show("Usunięto czynność");
				}
				catch (System.Exception exc)
				{
					System.Windows.Forms.MessageBox.Show(exc.ToString());
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only a disposing call releases the designer container; the base class always runs.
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
			this.ListViewPanel = new System.Windows.Forms.Panel();
			this.DocumentsView = new System.Windows.Forms.RichTextBox();
			this.ListViewSplitter = new System.Windows.Forms.Splitter();
			this.DocumentsList = new System.Windows.Forms.ListView();
			this.RemoveContextMenu = new System.Windows.Forms.ContextMenu();
			this.RemoveMenuItem = new System.Windows.Forms.MenuItem();
			this.ListViewPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ListViewPanel
			// 
			this.ListViewPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.DocumentsView,
																						this.ListViewSplitter,
																						this.DocumentsList});
			this.ListViewPanel.Location = new System.Drawing.Point(8, 8);
			this.ListViewPanel.Name = "ListViewPanel";
			this.ListViewPanel.Size = new System.Drawing.Size(696, 328);
			this.ListViewPanel.TabIndex = 0;
			// 
			// DocumentsView
			// 
			this.DocumentsView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DocumentsView.Location = new System.Drawing.Point(411, 0);
			this.DocumentsView.Name = "DocumentsView";
			this.DocumentsView.ReadOnly = true;
			this.DocumentsView.Size = new System.Drawing.Size(285, 328);
			this.DocumentsView.TabIndex = 2;
			this.DocumentsView.TabStop = false;
			this.DocumentsView.Text = "";
			// 
			// ListViewSplitter
			// 
			this.ListViewSplitter.Enabled = false;
			this.ListViewSplitter.Location = new System.Drawing.Point(408, 0);
			this.ListViewSplitter.Name = "ListViewSplitter";
			this.ListViewSplitter.Size = new System.Drawing.Size(3, 328);
			this.ListViewSplitter.TabIndex = 1;
			this.ListViewSplitter.TabStop = false;
			// 
			// DocumentsList
			// 
			this.DocumentsList.Dock = System.Windows.Forms.DockStyle.Left;
			this.DocumentsList.FullRowSelect = true;
			this.DocumentsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.DocumentsList.HideSelection = false;
			this.DocumentsList.Location = new System.Drawing.Point(0, 0);
			this.DocumentsList.Name = "DocumentsList";
			this.DocumentsList.Size = new System.Drawing.Size(408, 328);
			this.DocumentsList.TabIndex = 0;
			this.DocumentsList.View = System.Windows.Forms.View.Details;
			this.DocumentsList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DocumentsList_MouseDown);
			this.DocumentsList.SelectedIndexChanged += new System.EventHandler(this.DocumentsList_SelectedIndexChanged);
			// 
			// RemoveContextMenu
			// 
			this.RemoveContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.RemoveMenuItem});
			// 
			// RemoveMenuItem
			// 
			this.RemoveMenuItem.Index = 0;
			this.RemoveMenuItem.Text = "&Usuń czynność";
			this.RemoveMenuItem.Click += new System.EventHandler(this.RemoveMenuItem_Click);
			// 
			// ListAndViewPanel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ListViewPanel});
			this.Name = "ListAndViewPanel";
			this.Size = new System.Drawing.Size(712, 344);
			this.Resize += new System.EventHandler(this.ListAndViewPanel_Resize);
			this.ListViewPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}

	#endregion class ListAndViewPanel


	#region class OperationSelectedEventArgs


	/// <summary>
	/// Klasa argumentów do zdarzenia wyboru wiersza
	/// </summary>
	public sealed class OperationSelectedEventArgs
	{
		/// <summary>
		/// Null when the selection is not exactly one row.
		/// </summary>
		private readonly FENLETEC.Classes.RepertoriumOperationData operation;

		/// <summary>
		/// Czynność na liście wierszy, która została wybrana
		/// </summary>
		public FENLETEC.Classes.RepertoriumOperationData Operation
		{
			get { return this.operation; }
		}

		/// <summary>
		/// konstruktor
		/// </summary>
		/// <param name="operation">Czynność na liście, która została wybrana</param>
		public OperationSelectedEventArgs(FENLETEC.Classes.RepertoriumOperationData operation)
		{
			this.operation = operation;
		}
	}

	/// <summary>
	/// Handler of the OperationSelected events of ListAndViewPanel and OperationList.
	/// </summary>
	public delegate void OperationSelectedEventHandler(object sender, OperationSelectedEventArgs e);


	#endregion class OperationSelectedEventArgs
}
