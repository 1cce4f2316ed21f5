/*
 * Lets the user browse, save, delete and pick named groups of fees kept in a database. The public
 * list Eol is the shared state. Selecting a group in the upper list loads that group's fees into
 * Eol and the lower list. The up and down buttons reorder Eol in place. Saving writes Eol under
 * the name in the text box as a new group: one lista row, plus an oplata_dok row and a linking
 * oplata_dok_lista row for each fee. The Wstaw button closes the dialog with OK so the caller can
 * read Eol.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using FENLETEC.Edytor.Doc;

namespace FENLETEC.Edytor.Oplaty {
	public class BazaOplatForm : System.Windows.Forms.Form {
		private System.Windows.Forms.ListView grupyOplatListView;
		private System.Windows.Forms.ListView oplatyListView;
		private System.Windows.Forms.ColumnHeader lpColumnHeader;
		private System.Windows.Forms.ColumnHeader nazwaColumnHeader;
		private System.Windows.Forms.ColumnHeader lp2ColumnHeader;
		private System.Windows.Forms.ColumnHeader typColumnHeader;
		private System.Windows.Forms.ColumnHeader tekstColumnHeader;
		private System.Windows.Forms.ColumnHeader kwotaColumnHeader;
		private System.Windows.Forms.Button usunButton;
		private System.Windows.Forms.Button zapiszButton;
		private System.Windows.Forms.TextBox nazwaTextBox;
		private System.Windows.Forms.Button wstawButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button wGoreButton;
		private System.Windows.Forms.Button wDolButton;
		private System.Windows.Forms.Button zamknijButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		/// <summary>
		/// The fees currently shown in the lower list. The one-argument constructor stores the
		/// caller's list reference, so every clear, load and reorder here changes that same list.
		/// </summary>
		public System.Collections.Generic.List<ElOplata> Eol;

		/// <summary>
		/// Starts with an empty fee list and fills the group list from the database.
		/// </summary>
		public BazaOplatForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			nazwaTextBox.Enabled=true;
			zapiszButton.Enabled=true;
			wstawButton.Enabled=true;

			Eol=new System.Collections.Generic.List<ElOplata>();
			PobierzZBazyNazwyGrup();
			grupyOplatListView.Focus();
		}

		/// <summary>
		/// Shows the given fees before any group is selected, so they can be saved as a new group
		/// under the name typed in the text box.
		/// </summary>
		public BazaOplatForm(System.Collections.Generic.List<ElOplata> eol) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			nazwaTextBox.Enabled=true;
			zapiszButton.Enabled=true;
			wstawButton.Enabled=true;

			Eol=eol;
			OdswiezOplatyListView();
			PobierzZBazyNazwyGrup();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BazaOplatForm));
			this.grupyOplatListView = new System.Windows.Forms.ListView();
			this.lpColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.nazwaColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.oplatyListView = new System.Windows.Forms.ListView();
			this.lp2ColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.typColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.tekstColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.kwotaColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.usunButton = new System.Windows.Forms.Button();
			this.zapiszButton = new System.Windows.Forms.Button();
			this.nazwaTextBox = new System.Windows.Forms.TextBox();
			this.wstawButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.wGoreButton = new System.Windows.Forms.Button();
			this.wDolButton = new System.Windows.Forms.Button();
			this.zamknijButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// grupyOplatListView
			// 
			this.grupyOplatListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								  this.lpColumnHeader,
																								  this.nazwaColumnHeader});
			this.grupyOplatListView.FullRowSelect = true;
			this.grupyOplatListView.GridLines = true;
			this.grupyOplatListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.grupyOplatListView.HideSelection = false;
			this.grupyOplatListView.Location = new System.Drawing.Point(16, 16);
			this.grupyOplatListView.Name = "grupyOplatListView";
			this.grupyOplatListView.Size = new System.Drawing.Size(664, 232);
			this.grupyOplatListView.TabIndex = 5;
			this.grupyOplatListView.UseCompatibleStateImageBehavior = false;
			this.grupyOplatListView.View = System.Windows.Forms.View.Details;
			this.grupyOplatListView.SelectedIndexChanged += new System.EventHandler(this.grupyOplatListView_SelectedIndexChanged);
			// 
			// lpColumnHeader
			// 
			this.lpColumnHeader.Text = "Lp.";
			this.lpColumnHeader.Width = 27;
			// 
			// nazwaColumnHeader
			// 
			this.nazwaColumnHeader.Text = "Nazwa";
			this.nazwaColumnHeader.Width = 619;
			// 
			// oplatyListView
			// 
			this.oplatyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.lp2ColumnHeader,
																							 this.typColumnHeader,
																							 this.tekstColumnHeader,
																							 this.kwotaColumnHeader});
			this.oplatyListView.FullRowSelect = true;
			this.oplatyListView.GridLines = true;
			this.oplatyListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.oplatyListView.HideSelection = false;
			this.oplatyListView.Location = new System.Drawing.Point(16, 312);
			this.oplatyListView.MultiSelect = false;
			this.oplatyListView.Name = "oplatyListView";
			this.oplatyListView.Size = new System.Drawing.Size(600, 120);
			this.oplatyListView.TabIndex = 5;
			this.oplatyListView.UseCompatibleStateImageBehavior = false;
			this.oplatyListView.View = System.Windows.Forms.View.Details;
			// 
			// lp2ColumnHeader
			// 
			this.lp2ColumnHeader.Text = "Lp.";
			this.lp2ColumnHeader.Width = 27;
			// 
			// typColumnHeader
			// 
			this.typColumnHeader.Text = "Typ opłaty";
			this.typColumnHeader.Width = 86;
			// 
			// tekstColumnHeader
			// 
			this.tekstColumnHeader.Text = "Tekst";
			this.tekstColumnHeader.Width = 404;
			// 
			// kwotaColumnHeader
			// 
			this.kwotaColumnHeader.Text = "Kwota";
			// 
			// usunButton
			// 
			this.usunButton.BackColor = System.Drawing.SystemColors.Control;
			this.usunButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.usunButton.Location = new System.Drawing.Point(616, 256);
			this.usunButton.Name = "usunButton";
			this.usunButton.Size = new System.Drawing.Size(64, 24);
			this.usunButton.TabIndex = 2;
			this.usunButton.Text = "Usuń";
			this.usunButton.UseVisualStyleBackColor = false;
			this.usunButton.Click += new System.EventHandler(this.usunButton_Click);
			// 
			// zapiszButton
			// 
			this.zapiszButton.BackColor = System.Drawing.SystemColors.Control;
			this.zapiszButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.zapiszButton.Location = new System.Drawing.Point(544, 256);
			this.zapiszButton.Name = "zapiszButton";
			this.zapiszButton.Size = new System.Drawing.Size(64, 24);
			this.zapiszButton.TabIndex = 1;
			this.zapiszButton.Text = "Zapisz";
			this.zapiszButton.UseVisualStyleBackColor = false;
			this.zapiszButton.Click += new System.EventHandler(this.zapiszButton_Click);
			// 
			// nazwaTextBox
			// 
			this.nazwaTextBox.Location = new System.Drawing.Point(16, 256);
			this.nazwaTextBox.Name = "nazwaTextBox";
			this.nazwaTextBox.Size = new System.Drawing.Size(520, 20);
			this.nazwaTextBox.TabIndex = 0;
			this.nazwaTextBox.Text = "nowa grupa opłat";
			// 
			// wstawButton
			// 
			this.wstawButton.BackColor = System.Drawing.SystemColors.Control;
			this.wstawButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.wstawButton.Location = new System.Drawing.Point(496, 448);
			this.wstawButton.Name = "wstawButton";
			this.wstawButton.Size = new System.Drawing.Size(88, 24);
			this.wstawButton.TabIndex = 3;
			this.wstawButton.Text = "Wstaw";
			this.wstawButton.UseVisualStyleBackColor = false;
			this.wstawButton.Click += new System.EventHandler(this.wstawButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(624, 312);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Kolejnosć";
			// 
			// wGoreButton
			// 
			this.wGoreButton.BackColor = System.Drawing.SystemColors.Control;
			this.wGoreButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.wGoreButton.Location = new System.Drawing.Point(624, 336);
			this.wGoreButton.Name = "wGoreButton";
			this.wGoreButton.Size = new System.Drawing.Size(56, 32);
			this.wGoreButton.TabIndex = 6;
			this.wGoreButton.Text = "Przesuń w górę";
			this.wGoreButton.UseVisualStyleBackColor = false;
			this.wGoreButton.Click += new System.EventHandler(this.wGoreButton_Click);
			// 
			// wDolButton
			// 
			this.wDolButton.BackColor = System.Drawing.SystemColors.Control;
			this.wDolButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.wDolButton.Location = new System.Drawing.Point(624, 392);
			this.wDolButton.Name = "wDolButton";
			this.wDolButton.Size = new System.Drawing.Size(56, 32);
			this.wDolButton.TabIndex = 7;
			this.wDolButton.Text = "Przesuń w dół";
			this.wDolButton.UseVisualStyleBackColor = false;
			this.wDolButton.Click += new System.EventHandler(this.wDolButton_Click);
			// 
			// zamknijButton
			// 
			this.zamknijButton.BackColor = System.Drawing.SystemColors.Control;
			this.zamknijButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.zamknijButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.zamknijButton.Location = new System.Drawing.Point(600, 448);
			this.zamknijButton.Name = "zamknijButton";
			this.zamknijButton.Size = new System.Drawing.Size(88, 24);
			this.zamknijButton.TabIndex = 4;
			this.zamknijButton.Text = "Zamknij";
			this.zamknijButton.UseVisualStyleBackColor = false;
			// 
			// groupBox1
			// 
			this.groupBox1.ForeColor = System.Drawing.Color.OrangeRed;
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(680, 288);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Grupy opłat";
			// 
			// groupBox2
			// 
			this.groupBox2.ForeColor = System.Drawing.Color.OrangeRed;
			this.groupBox2.Location = new System.Drawing.Point(8, 288);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(680, 152);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Opłaty w grupie";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(616, 328);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(56, 32);
			this.button1.TabIndex = 4;
			this.button1.Text = "Przesuń w górę";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(616, 304);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Kolejnosć";
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3,
																						this.columnHeader4});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(8, 312);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(600, 120);
			this.listView1.TabIndex = 6;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Lp.";
			this.columnHeader1.Width = 27;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Typ opłaty";
			this.columnHeader2.Width = 86;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Tekst";
			this.columnHeader3.Width = 404;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Kwota";
			// 
			// BazaOplatForm
			// 
			this.AcceptButton = this.wstawButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.CancelButton = this.zamknijButton;
			this.ClientSize = new System.Drawing.Size(694, 476);
			this.Controls.Add(this.nazwaTextBox);
			this.Controls.Add(this.usunButton);
			this.Controls.Add(this.zapiszButton);
			this.Controls.Add(this.grupyOplatListView);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.wGoreButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.oplatyListView);
			this.Controls.Add(this.wDolButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.wstawButton);
			this.Controls.Add(this.zamknijButton);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.listView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BazaOplatForm";
			this.Text = "Baza opłat";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Rebuilds every row from Eol. Lp is the 1-based position, so after a swap the numbers
		/// still run 1, 2, 3. The amount is written in fixed-point format.
		/// </summary>
		private void OdswiezOplatyListView() {
			oplatyListView.Items.Clear();
			ListViewItem lvi;
			string[] items;
			for(int i=0;i<Eol.Count;i++) {
				items=new string[] {(i+1).ToString(),Eol[i].Rodzaj.ToString(),
										Eol[i].Text,Eol[i].Kwota.ToString("F")};
				lvi=new ListViewItem(items);
				oplatyListView.Items.Add(lvi);
			}

		}

		/// <summary>
		/// Zabezpiecza tekst przed wklejeniem do zapytania SQL
		/// </summary>
		private static string ZabezpieczTekst(string tekst) {
			if(tekst==null) return tekst;
			return tekst.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Pobiera id listy opłat na podstawie jej nazwy
		/// </summary>
		/// <param name="nazwa">Nazwa listy</param>
		/// <returns>Id listy parametrów</returns>
		private string PobierzIdListy(string nazwa) {
			// Only the first matching row is read. When the name matches nothing, the result is
			// the empty string, which callers test for.
			DataSet ds=DataBaseEx.QueryDs("SELECT id_listy FROM lista WHERE nazwa_listy ='"+ZabezpieczTekst(nazwa)+"' LIMIT 0,1");
			DataTable dt=ds.Tables[0];
			if(dt.Rows.Count>0) {
				return dt.Rows[0][0].ToString();
			} else return "";
		}

		/// <summary>
		/// Funkcja pobiera z bazy opłaty dla zaznaczonej grupy opłat
		/// </summary>
		private bool PobierzZBazyOplatyWybranejGrupy() {
			// Only the first selected group is loaded, even when several rows are selected.
			if(grupyOplatListView.SelectedItems.Count==0) return false;
			string idListy=PobierzIdListy(grupyOplatListView.SelectedItems[0].SubItems[1].Text);
			string query=
				"SELECT dk.id_oplaty, id_osoby, rodzaj, kwota, wartosc_przedmiotu, stawka, grupa_podatkowa, ";
			query+="textRtf, text, czy_ma_naglowek, uwagi ";
			query+="FROM oplata_dok AS dk ";
			query+="INNER JOIN oplata_dok_lista USING(id_oplaty) ";
			query+="WHERE id_listy = "+idListy;
			
			DataSet ds=DataBaseEx.QueryDs(query);
			DataTable dt=ds.Tables[0];
			// Eol is emptied before filling, so it ends up holding only the selected group's fees,
			// in row order.
			Eol.Clear();

			foreach(DataRow dr in dt.Rows) {
				ElOplata el=new ElOplata();
				// The value "0" means no header; any other value, including an empty one, means a
				// header.
				if(dr["czy_ma_naglowek"].ToString()=="0") el.HasHead=false;
				else el.HasHead=true;
				// Dots are turned into commas before conversion; for example "12.50" is passed on
				// as "12,50".
				el.Kwota=Convert.ToDecimal(dr["kwota"].ToString().Replace('.',','));
				el.TaxStawka=Convert.ToDouble(dr["stawka"].ToString().Replace('.',','));
				el.SubjectValue=Convert.ToDecimal(dr["wartosc_przedmiotu"].ToString().Replace('.',','));
				el.Rodzaj=ElOplata.GetRodzaj(dr["rodzaj"].ToString());
				el.Uwagi=dr["uwagi"].ToString();
				el.TextRtf=dr["textRtf"].ToString();
				el.Text=(dr["text"].ToString());
				el.TaxGrupa=Convert.ToInt32(dr["grupa_podatkowa"].ToString());
				Eol.Add(el);
			}
			OdswiezOplatyListView();
			return true;
		}

		/// <summary>
		/// The fee ids are read before the link rows are deleted, because afterwards they could no
		/// longer be found. Returns false when no group has this name.
		/// </summary>
		private bool UsunGrupeOplat(string nazwa) {
			string idListy=PobierzIdListy(nazwa);
			if(idListy=="") return false;
			// If the group has linked fees, the links, the group and each fee are deleted in one
			// batch; otherwise only the group row is deleted.
			DataSet ds=DataBaseEx.QueryDs("SELECT id_oplaty FROM oplata_dok_lista WHERE id_listy ='"+idListy+"'");
			DataTable dt=ds.Tables[0];

			if(dt.Rows.Count>0) {
				Queries q=new Queries();
				q.Add("DELETE FROM oplata_dok_lista WHERE id_listy ='"+idListy+"'");
				q.Add("DELETE FROM lista WHERE id_listy ='"+idListy+"'");
				for(int i=0;i<dt.Rows.Count;i++) {
					q.Add("DELETE FROM oplata_dok WHERE id_oplaty ='"+dt.Rows[i]["id_oplaty"].ToString()+"'");
				}
				DataBaseEx.Query(q);
			} else {
				DataBaseEx.Query("DELETE FROM lista WHERE id_listy ='"+idListy+"'");
			}
			return true;
		}

		/// <summary>
		/// Funkcja wstawia opłaty do bazy
		/// </summary>
		/// <param name="idListy">Id listy opłat</param>
		private bool WstawOplatyDoBazy(string idListy) {
			Queries q=new Queries();
			// Existing links for this list; any found trigger the overwrite question.
			DataSet ds=DataBaseEx.QueryDs("SELECT * FROM oplata_dok_lista WHERE id_listy ='"+idListy+"'");
			DataTable dt=ds.Tables[0];
			if(dt.Rows.Count>0) {
				if(MessageBox.Show(
					"Na wybranej liscie są już opłaty.Czy chcesz skasować opłaty z tej listy i zapisać nowe?",
					"UWAGA",
					System.Windows.Forms.MessageBoxButtons.YesNo)==DialogResult.Yes) {
					for(int i=0; i<dt.Rows.Count; i++) {
						q.Add("DELETE FROM oplata_dok WHERE id_oplaty ='"+dt.Rows[i]["id_oplaty"].ToString()+"'");
						q.Add("DELETE FROM oplata_dok_lista WHERE id_listy ='"+dt.Rows[i]["id_listy"].ToString()+"'");
					}
					DataBaseEx.Query(q);
					q.Clear();
				}
			}

			string rtfText, hasHead, query;
			foreach(ElOplata el in Eol) {
				// Escaped the same way as ZabezpieczTekst does, inline.
				rtfText=el.TextRtf.Replace("\\", "\\\\").Replace("'", "\\'");
				hasHead="";
				if(el.HasHead) hasHead="1";
				else hasHead="0";
				query="INSERT INTO oplata_dok VALUES";
				// The first two columns are given empty strings. Numbers are formatted with a dot
				// separator; for example 12,5 becomes "12,50" and then "12.50".
				query+="('', '', '"+el.Rodzaj+"', '"+el.Kwota.ToString("F").Replace(
						',', '.')+"', '"+el.SubjectValue.ToString("F").Replace(
						',',
						'.')+"', '"+el.TaxStawka.ToString("F").Replace(
						',', '.')+"', '"+el.TaxGrupa+"', '";

				query+=rtfText+"', '"+ZabezpieczTekst(el.Text)+"', '"+hasHead+"', '"+ZabezpieczTekst(el.Uwagi)+"')";

				q.Add(query);
				// LAST_INSERT_ID refers to the fee inserted just before, so each fee insert must
				// stay directly followed by its link insert in the queue.
				q.Add("INSERT INTO oplata_dok_lista VALUES('"+idListy+"', LAST_INSERT_ID())");
			}
			DataBaseEx.Query(q);
			return true;
		}
		
		/// <summary>
		/// Funkcja wstawia grupę opłąt do bazy danych
		/// </summary>
		/// <param name="newListNamePar">Nazwa listy</param>
		private bool WstawGrupeDoBazy(string newListNamePar) {
			// If the name already exists, the user can overwrite it, which deletes the old group
			// and its fees, or cancel with false, in which case the caller skips refreshing.
			DataSet ds=DataBaseEx.QueryDs("SELECT * FROM lista WHERE nazwa_listy ='"+ZabezpieczTekst(newListNamePar)+"'");
			DataTable dt=ds.Tables[0];
			if(dt.Rows.Count>0) {
				if(MessageBox.Show("Lista o podanej nazwie już istnieje.\nNadpisać dane?", "UWAGA",
					System.Windows.Forms.MessageBoxButtons.YesNo)==DialogResult.Yes) {
					//Usunięcie starych opłat
					UsunGrupeOplat(newListNamePar);
				} else return false;
			}
			// The id column gets an empty value, and the new id is then looked up again by name.
			DataBaseEx.Query("INSERT INTO lista VALUES('', '"+ZabezpieczTekst(newListNamePar)+"')");
			string idListy=PobierzIdListy(newListNamePar);
			return WstawOplatyDoBazy(idListy);
		}

		private void PobierzZBazyNazwyGrup() {
			// Groups are listed in id order, numbered from 1.
			DataSet ds=DataBaseEx.QueryDs("SELECT * FROM lista ORDER BY id_listy");
			DataTable dt=ds.Tables[0];
			grupyOplatListView.Items.Clear();
			ListViewItem lvi=null;
			string[] items;
			int j=dt.Rows.Count;
			for(int i=0; i<j; i++) {
				items=new string[] {(i+1).ToString(), dt.Rows[i]["nazwa_listy"].ToString()};
				lvi=new ListViewItem(items);
				grupyOplatListView.Items.Add(lvi);
			}
			grupyOplatListView.Sort();
		}

		/// <summary>
		/// Refuses an empty fee list. After saving, it reloads the groups and selects and scrolls
		/// to the last row.
		/// </summary>
		private void zapiszButton_Click(object sender, System.EventArgs e) {
			if(Eol.Count==0) {
				MessageBox.Show("Brak zdefiniowanych opłat", "Uwaga", System.Windows.Forms.MessageBoxButtons.OK);
				return;
			}
			if(!this.WstawGrupeDoBazy(nazwaTextBox.Text)) return;
			PobierzZBazyNazwyGrup();
			oplatyListView.Items.Clear();
			OdswiezOplatyListView();
			grupyOplatListView.Items[grupyOplatListView.Items.Count-1].Selected=true;
			grupyOplatListView.Items[grupyOplatListView.Items.Count-1].EnsureVisible();
		}

		/// <summary>
		/// Each selected group is deleted by its name from the second column. Afterwards the group
		/// list is reloaded and the fee list is cleared.
		/// </summary>
		private void usunButton_Click(object sender, System.EventArgs e) {
			if(grupyOplatListView.SelectedItems.Count>0) {
				if(
					MessageBox.Show("Usunąć zaznaczone grupy opłat z bazy danych?", "UWAGA",
						System.Windows.Forms.MessageBoxButtons.YesNo)==DialogResult.No) return;
				int j;
				for(int i=0; i<grupyOplatListView.SelectedIndices.Count; i++) {
					j=grupyOplatListView.SelectedIndices[i];
					UsunGrupeOplat(grupyOplatListView.Items[j].SubItems[1].Text);
				}
				PobierzZBazyNazwyGrup();
				oplatyListView.Items.Clear();
			}
		}

		/// <summary>
		/// Copying the name into the text box means that saving right after selecting offers to
		/// overwrite that same group.
		/// </summary>
		private void grupyOplatListView_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(grupyOplatListView.SelectedItems.Count>0) {
				PobierzZBazyOplatyWybranejGrupy();
				nazwaTextBox.Text=grupyOplatListView.SelectedItems[0].SubItems[1].Text;
			}
		}

		/// <summary>
		/// Closes with OK only when fees are loaded; the caller reads the chosen fees from Eol.
		/// </summary>
		private void wstawButton_Click(object sender, System.EventArgs e) {

			if(Eol.Count>0) {
				DialogResult=DialogResult.OK;
				Close();
			} else MessageBox.Show("Zaznacz grupę opłat");
		}

		/// <summary>
		/// Swaps the selected fee with the one above it in Eol, redraws the list and reselects the
		/// fee at its new position. The first row is left as is.
		/// </summary>
		private void wGoreButton_Click(object sender, System.EventArgs e) {
			if(oplatyListView.SelectedIndices.Count>0) {
				if(oplatyListView.SelectedIndices[0]>0) {
					int i=oplatyListView.SelectedIndices[0];
					ElOplata pom=Eol[i-1];
					Eol[i-1]=Eol[i];
					Eol[i]=pom;
					OdswiezOplatyListView();
					oplatyListView.Items[i-1].Selected=true;
				}
			}
		}

		/// <summary>
		/// Swaps the selected fee with the one below it and reselects it at i+1. The last row is
		/// left as is.
		/// </summary>
		private void wDolButton_Click(object sender, System.EventArgs e) {
			if(oplatyListView.SelectedIndices.Count>0) {
				if(oplatyListView.SelectedIndices[0]<oplatyListView.Items.Count-1 && oplatyListView.Items.Count>1) {
					int i=oplatyListView.SelectedIndices[0];
					ElOplata pom=Eol[i+1];
					Eol[i+1]=Eol[i];
					Eol[i]=pom;
					OdswiezOplatyListView();
					oplatyListView.Items[i+1].Selected=true;
				}
			}
		}

	}
}
