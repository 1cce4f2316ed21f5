/*
 * Shows the paragraphs of the passed ElParagrafy collection and deletes the selected one. Each row
 * keeps the paragraph's Nr in a second column only one pixel wide. The shared delete handler uses
 * that number, not the row position, to find the paragraph again in the collection. Enter triggers
 * "Usuń i zamknij", because that button is the form's AcceptButton.
 */
using System;
using System.Windows.Forms;

using FENLETEC.Edytor.Doc;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Lista paragrafów aktu. Usunięcie paragrafu kasuje go w dokumencie i w przekazanej kolekcji
	/// Paragrafy (jak OsobaListaForm dla osób).
	/// </summary>
	public class ParagrafListaForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView paragrafyListView;
		private System.Windows.Forms.ColumnHeader paragrafColumnHeader;
		private System.Windows.Forms.ColumnHeader docIdColumnHeader;
		private System.Windows.Forms.Button usunIZamknijButton;
		private System.Windows.Forms.Button usunButton;
		private System.Windows.Forms.Button zamknijButton;

		ElParagrafy Paragrafy;

		public ParagrafListaForm(ElParagrafy paragrafy)
		{
			InitializeComponent();
			Paragrafy = paragrafy;
			// The list view exists only after InitializeComponent, so the list has to be filled
			// after that call.
			loadParagrafList();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.paragrafyListView = new System.Windows.Forms.ListView();
			this.paragrafColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.docIdColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.usunIZamknijButton = new System.Windows.Forms.Button();
			this.usunButton = new System.Windows.Forms.Button();
			this.zamknijButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// paragrafyListView
			// 
			this.paragrafyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.paragrafColumnHeader,
																						this.docIdColumnHeader});
			this.paragrafyListView.FullRowSelect = true;
			this.paragrafyListView.HideSelection = false;
			this.paragrafyListView.Location = new System.Drawing.Point(0, 0);
			this.paragrafyListView.MultiSelect = false;
			this.paragrafyListView.Name = "paragrafyListView";
			this.paragrafyListView.Size = new System.Drawing.Size(576, 184);
			this.paragrafyListView.TabIndex = 0;
			this.paragrafyListView.View = System.Windows.Forms.View.Details;
			// 
			// paragrafColumnHeader
			// 
			this.paragrafColumnHeader.Text = "Paragraf";
			this.paragrafColumnHeader.Width = 571;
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
			this.usunIZamknijButton.Click += new System.EventHandler(this.usun_Click);
			// 
			// usunButton
			// 
			this.usunButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.usunButton.Location = new System.Drawing.Point(415, 192);
			this.usunButton.Name = "usunButton";
			this.usunButton.Size = new System.Drawing.Size(75, 23);
			this.usunButton.TabIndex = 2;
			this.usunButton.Text = "Usuń";
			this.usunButton.Click += new System.EventHandler(this.usun_Click);
			// 
			// zamknijButton
			// 
			this.zamknijButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.zamknijButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.zamknijButton.Location = new System.Drawing.Point(496, 192);
			this.zamknijButton.Name = "zamknijButton";
			this.zamknijButton.Size = new System.Drawing.Size(75, 23);
			this.zamknijButton.TabIndex = 3;
			this.zamknijButton.Text = "Zamknij";
			// 
			// ParagrafListaForm
			// 
			this.AcceptButton = this.usunIZamknijButton;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.CancelButton = this.zamknijButton;
			this.ClientSize = new System.Drawing.Size(578, 224);
			this.Controls.Add(this.usunButton);
			this.Controls.Add(this.usunIZamknijButton);
			this.Controls.Add(this.paragrafyListView);
			this.Controls.Add(this.zamknijButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParagrafListaForm";
			this.Text = "Usuń paragraf";
			this.ResumeLayout(false);
		}
		#endregion

		public void loadParagrafList()
		{
			paragrafyListView.Items.Clear();
			foreach (ElParagraf p in Paragrafy)
			{
				paragrafyListView.Items.Add(new ListViewItem(new string[] { p.Text, p.Nr.ToString() }));
			}
		}

		/// <summary>
		/// "Usuń i zamknij" ma DialogResult OK i zamyka okno, "Usuń" zostawia je otwarte.
		/// </summary>
		private void usun_Click(object sender, System.EventArgs e)
		{
			if (paragrafyListView.SelectedItems.Count != 0)
			{
				int nr = paragrafyListView.SelectedIndices[0];
				ElParagraf paragraf = Paragrafy.Find(Convert.ToInt32(paragrafyListView.SelectedItems[0].SubItems[1].Text));
				if (paragraf != null)
				{
					paragraf.Usun();
					Paragrafy.Remove(paragraf);
					paragrafyListView.SelectedItems[0].Remove();
				}
				// After a removal the next row moves into index nr, and selecting it again lets
				// repeated deletes walk down the list. Removing the last of three rows leaves two
				// rows and nothing selected.
				if (nr < paragrafyListView.Items.Count)
				{
					paragrafyListView.SelectedIndices.Add(nr);
				}
			}
		}
	}
}
