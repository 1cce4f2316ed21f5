/*
 * Shows one notarial deed in a WinForms panel (its parties in a list, its short text, and an
 * analysis tab with description, remarks, date and analyst) and copies each edit back into the
 * assigned CzynnoscRepertorium through the controls' change handlers. Assigning Czynnosc stores
 * the object and calls FromCzynnosc, which clears the party list, refills the controls and resets
 * the toolbar buttons. The party handlers change czynnosc.Klienci first and then call FromCzynnosc
 * again, so after each change the list rows follow the order of Klienci. The analyst combo is
 * filled once, in the constructor, before any deed exists. Saving parties to the client database
 * loads the last ids, builds and runs the query, then stores the ids.
 */
#region

using System;
using System.Windows.Forms;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls.Shared;

#endregion

namespace FENLETEC.Controls.Repertorium
{
	/// <summary>
	/// Panel for one deed's parties, short text and analysis. Every edit is written straight into
	/// Czynnosc, so the assigned object is the working copy.
	/// </summary>
	public sealed class OperationDetails : UserControl
	{
		/// <summary>
		/// InitializeComponent must run first, because the other three steps set properties of
		/// controls it creates; InitializeUslugodawcy may show a message box during construction if
		/// the analyst list cannot be read.
		/// </summary>
		public OperationDetails()
		{
			InitializeComponent();
			
			InitializeButtons();
			InitializeFont();

			InitializeUslugodawcy();
		}

		/// <summary>
		/// The deed on display, shared by every handler. It is null until the Czynnosc setter runs,
		/// and while it is null the edit handlers store nothing and the add, edit, save and remove
		/// party handlers throw.
		/// </summary>
		CzynnoscRepertorium czynnosc;
		public CzynnoscRepertorium Czynnosc
		{
			get
			{
				return czynnosc;
			}
			set
			{
				// Assigning a deed, or null, rebuilds every field from it.
				czynnosc = value;
				// The field is set before FromCzynnosc so that change events raised while the
				// controls are refilled write into the new deed, not the previous one; the values
				// they write are the ones just read from it.
				FromCzynnosc();
			}
		}

		#region Wersja 2.0

		#region Przyciski funkcyjne

		/// <summary>
		/// Dezaktywacja przycisków funkcyjnych
		/// </summary>
		private void InitializeButtons()
		{
			zapiszdoDBKlientaTSButton.Enabled = false; //przycisk Zapisz do bazy
			edytujKlientaTSButton.Enabled = false; //przycisk Edytuj
			usunKlientaTSButton.Enabled = false; //przycisk Usuń	
		}

		#endregion

		/// <summary>
		/// Builds the analyst list from UslugodawcaListLite plus a "brak" entry and binds it to the
		/// combo. Any exception from reading or binding is caught, reported in a message box and
		/// leaves the combo disabled, so construction continues.
		/// </summary>
		private void InitializeUslugodawcy()
		{
			try
			{
				#region Wczytanie listy usługodawców

				UslugodawcaListLite uslugodawcaList = new UslugodawcaListLite();
				uslugodawcaList.Read();
				// An entry with id 0 named "brak" is appended, so it comes after the entries that
				// were read.
				UslugodawcaDaneLite uslugodawcaBrak = new UslugodawcaDaneLite();
				uslugodawcaBrak.IdUslugodawcy = 0;
				uslugodawcaBrak.Nazwa = "brak";
				uslugodawcaList.Add(uslugodawcaBrak);

				// Clearing DataSource first lets ValueMember and DisplayMember apply to the new
				// binding.
				analizaUslugodawcaCB.DataSource = null;
				// SelectedValue then yields IdUslugodawcy, while
				// analizaUslugodawcaCB_SelectedIndexChanged reads the id from SelectedItem
				// instead.
				analizaUslugodawcaCB.ValueMember = "IdUslugodawcy";
				analizaUslugodawcaCB.DisplayMember = "NazwaId";
				analizaUslugodawcaCB.DataSource = uslugodawcaList;

				#endregion

				// The "brak" entry alone means that no office data was read.
				if (uslugodawcaList.Count > 1)
				{
					// This runs from the constructor, before any deed is assigned, so the index is
					// set only when a deed already exists.
					if (czynnosc != null)
					{
						analizaUslugodawcaCB.SelectedIndex = 0;
					}
					analizaUslugodawcaCB.Enabled = true;
				}
				else
				{
					analizaUslugodawcaCB.Enabled = false;
					MessageBox.Show("Nie zostały podane dane kancelarii notarialnej. Nie będzie można przypisać danych notariusza do danej czynności notarialnej", "Brak danych kancelarii notarialnej", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch (Exception exc)
			{
				analizaUslugodawcaCB.Enabled = false;
				MessageBox.Show("Wystąpił błąd:\n\n" + exc.Message + "\n\nNie będzie można przypisać danych notariusza do danej czynności notarialnej.", "Błąd odczytu danych kancelarii notarialnej", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		/// <summary>
		/// Rebuilds the panel from czynnosc. It is called by the setter and after every change to
		/// Klienci, and each call drops the list selection.
		/// </summary>
		private void FromCzynnosc()
		{
			// The handler is called with null arguments only to recompute the button states, once
			// the list is cleared.
			strony.Items.Clear(); //wyczyszczenie list po stronach czynności
			SelectionEnabled(); //Wyłącza opcję edycji oraz usuwania stron

			// Without a deed only the short text is emptied; the analysis controls keep their
			// current contents.
			if (czynnosc != null)
			{
				tresc.Text = czynnosc.Dane.Tresc;
				

				#region Analiza

				analizaUwagiTB.Text = czynnosc.Dane.AnalizaUwagi;
				analizaOpisTB.Text = czynnosc.Dane.AnalizaOpis;
				// A date with year 1900 or earlier is treated as not set, and the picker keeps its
				// current value.
				if (czynnosc.Dane.AnalizaData.Year > 1900)
				{
					// If the date equals the picker's value, no ValueChanged is raised; otherwise
					// analizaDataDTP_ValueChanged writes the same date back into the deed.
					analizaDataDTP.Value = czynnosc.Dane.AnalizaData;
				}

				// Ids below 1 mean no analyst, so a stored 0 leaves the box empty rather than
				// showing the "brak" entry.
				if (czynnosc.Dane.AnalizaUslugodawca < 1)
				{
					analizaUslugodawcaCB.SelectedIndex = -1;
				}
				else
				{
					// If the stored id is not in the list, the previous selection stays.
					foreach (UslugodawcaDaneLite uslugodawcaDaneLite in analizaUslugodawcaCB.Items)
					{
						// Matching is by id against the bound UslugodawcaDaneLite items, and the
						// SelectedItem assignment raises
						// analizaUslugodawcaCB_SelectedIndexChanged, which stores the same id
						// back.
						if (uslugodawcaDaneLite.IdUslugodawcy == czynnosc.Dane.AnalizaUslugodawca)
						{
							analizaUslugodawcaCB.SelectedItem = uslugodawcaDaneLite;
							break;
						}
					}
				}
				#endregion
				
				#region Wstawianie stron (klientów) czynności do listy

				for (int i = 0; i < czynnosc.Klienci.Count; i++)
				{
					KlientArchiwum klient = czynnosc.Klienci[i];

					// Row position matches the index in Klienci, and the edit, remove and save
					// handlers rely on this. The first column is a 1-based ordinal.
					strony.Items.Add(new ListViewItem(new string[]
					                                  	{
					                                  		(i + 1).ToString(),
					                                  		klient.Imie, 
					                                  		klient.Nazwisko, 
					                                  		klient.Nazwa, 
					                                  		klient.Opis
					                                  	}));
				}
				
				#endregion
			}
			else
			{
				tresc.Text = "";
			}

			// The text box is enabled even when czynnosc is null; typing then changes only the
			// box, since tresc_TextChanged returns early.
			EnableFields(true);
		}

		/// <summary>
		/// Only the short-text box is switched; the party list and analysis controls are not
		/// touched.
		/// </summary>
		private void EnableFields (bool enable)
		{
			tresc.Enabled = enable;
		}
		
		private void SelectionEnabled()
		{
			strony_SelectedIndexChanged(null, null);
		}
		
		#region Wersja 2.0

		#region Obsługa klientów

		private void nowyButton_Click(object sender, EventArgs e)
		{
			// Adding, editing, saving and removing parties all need an assigned deed and fail
			// loudly without one.
			if (czynnosc == null)
				throw new Exception("OperationView: Dane czynności notarialnej nie zostały zainicjowane. Zmienna 'czynnosc' ma wartość 'null'");

			KlientForm26 klientForm = new KlientForm26();
			if (klientForm.ShowDialog() == DialogResult.OK && klientForm.Klient != null)
			{
				// The dialog's client becomes a new party at the end of Klienci, so after the
				// rebuild its row is last and its ordinal equals Klienci.Count.
				czynnosc.Klienci.Add(klientForm.Klient.ToKlientArchiwum());
				FromCzynnosc();
			}
		}

		/// <summary>
		/// Zapisanie wybranych stron czynności do bazy klientów
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SaveSideToDataBaseButton_Click(object sender, EventArgs e)
		{
			if (czynnosc == null)
				throw new Exception("OperationView: Dane czynności notarialnej nie zostały zainicjowane. Zmienna 'czynnosc' ma wartość 'null'");

			// Parties are picked by list row index, which matches their position in Klienci
			// because FromCzynnosc builds rows in that order.
			ListaKlientow zaznaczoneStrony = new ListaKlientow();

			//Wczytanie tylko wskazanych przez użytkownika stron
			foreach (int index in strony.SelectedIndices)
			{
				zaznaczoneStrony.Add(czynnosc.Klienci[index].ToKlient());
			}

			// With nothing selected, no ids are loaded and nothing is written.
			if (zaznaczoneStrony.Count <= 0) return;

			OstatnieId ostatnieId = new OstatnieId();
			try
			{
				// Ids are loaded before the query is built because zaznaczoneStrony.Save takes them from
				// ostatnieId. They are stored only after the query succeeds.
				ostatnieId.Load();

				// The query text is returned by Save and run in one call to DataBaseEx.Query; if
				// that throws, ostatnieId.Save is skipped.
				var queryString = zaznaczoneStrony.Save(ostatnieId);

				DataBaseEx.Query(queryString);

				ostatnieId.Save();

				MessageBox.Show("Dane osób zostały zapisane", "Zapis danych", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception exc)
			{
				// Abort runs on failure and again in finally, which also follows a successful
				// Save.
				ostatnieId.Abort();
				MessageBox.Show("Wystąpił błąd podczas zapisywania danych:\n\n" + exc.Message, "Błąd zapisu danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				ostatnieId.Abort();
			}
		}

		#endregion

		/// <summary>
		/// Edytowanie danych wybranej strony czynności
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditSideButton_Click(object sender, EventArgs e)
		{
			if (czynnosc == null)
				throw new Exception("OperationView: Dane czynności notarialnej nie zostały zainicjowane. Zmienna 'czynnosc' ma wartość 'null'");

			// A double-click on the list's empty area reaches this handler with no row selected.
			if (strony.SelectedIndices.Count == 0) return;

			KlientForm26 klientForm = new KlientForm26();

			// Only the first selected row is edited. The toolbar button is enabled only for a
			// single selection, but a double-click also reaches this handler.
			klientForm.Klient = czynnosc.Klienci[strony.SelectedIndices[0]].ToKlient();

			// The index is kept because FromCzynnosc rebuilds the list and loses the selection. It
			// is selected again afterwards, whether the dialog was accepted or cancelled.
			int wybranyIndeks = strony.SelectedIndices[0];

			if (klientForm.ShowDialog() == DialogResult.OK && klientForm.Klient != null)
			{
				// The selection is read again after the modal dialog closes and still names the
				// same row; the edited party replaces the old one at that position in Klienci.
				czynnosc.Klienci[strony.SelectedIndices[0]] = klientForm.Klient.ToKlientArchiwum();
				FromCzynnosc();
			}

			// FromCzynnosc rebuilds the same number of rows, so wybranyIndeks is still in range.
			// Selecting the row raises strony_SelectedIndexChanged, which enables the buttons
			// again.
			strony.Items[wybranyIndeks].Selected = true;
			strony.Focus();
		}

		/// <summary>
		/// Usunięcie selekcji stron czynności
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RemoveSideButton_Click(object sender, EventArgs e)
		{
			if (czynnosc == null)
				throw new Exception("OperationView: Dane czynności notarialnej nie zostały zainicjowane. Zmienna 'czynnosc' ma wartość 'null'");

			if (strony.SelectedIndices.Count > 0)
			{
				// Rows are removed from the highest selected index down, so the lower indices
				// still point at the same parties.
				for (int i = strony.SelectedIndices.Count - 1; i >= 0; i--)
				{
					// The ListView rows are not touched until FromCzynnosc, so SelectedIndices is
					// the same on each pass. With rows 1 and 3 selected, index 3 goes first, then
					// 1; removing 1 first would move the party at 3 down to 2 and remove the wrong
					// one.
					czynnosc.Klienci.RemoveAt(strony.SelectedIndices[i]);
				}
				FromCzynnosc();
			}
		}

		/// <summary>
		/// Podwójne kliknięcie kolumny uruchamia edycję danych strony
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void strony_DoubleClick(object sender, EventArgs e)
		{
			// EditSideButton_Click does not use its arguments, so null is passed. Its
			// empty-selection check covers a double-click outside any row.
			EditSideButton_Click(null, null);
		}

		/// <summary>
		/// Edit needs exactly one selected row, while save and remove accept one or more; with
		/// none, all three are disabled. For two selected rows, Edit is off and the other two are
		/// on.
		/// </summary>
		private void strony_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (strony.SelectedIndices.Count > 0)
			{
				if (strony.SelectedIndices.Count > 1)
				{
					edytujKlientaTSButton.Enabled = false; //Ustawia na niedostępne przycisk Edytuj			
				}
				else
				{
					edytujKlientaTSButton.Enabled = true; //Ustawia na dostępne przycisk Edytuj
				}

				zapiszdoDBKlientaTSButton.Enabled = true; //Ustawia na dostępne przycisk ZapiszdoDB
				usunKlientaTSButton.Enabled = true; //Ustawia na dostępne przycisk Usuń
			}
			else
			{
				zapiszdoDBKlientaTSButton.Enabled = false; //Ustawia na niedostępne przycisk ZapiszdoDB
				edytujKlientaTSButton.Enabled = false; //Ustawia na niedostępne przycisk Edytuj
				usunKlientaTSButton.Enabled = false; //Ustawia na niedostępne przycisk Usuń
			}
		}

		#endregion

		/// <summary>
		/// Runs on each keystroke and on every programmatic change of tresc.Text, including those
		/// from FromCzynnosc, BTtytulDoTresci_Click and zaznaczOS_Click.
		/// </summary>
		private void tresc_TextChanged(object sender, EventArgs e)
		{
			// No deed means nothing to store. This also covers text set while the panel is empty.
			if (czynnosc == null) return;
			czynnosc.Dane.Tresc = tresc.Text;
		}

		#region Czcionka

		/// <summary>
		/// Called from the constructor and again after the font is changed, so the box takes the
		/// font currently held in RepertoriumConfiguration.
		/// </summary>
		private void InitializeFont()
		{
			// Configuration is not read while the control is hosted in the designer.
			if (!DesignMode)
			{
				tresc.Font = RepertoriumConfiguration.NewDocumentFont;
			}
		}

		private void FontButton_Click(object sender, EventArgs e)
		{
			// The dialog opens with the configured font; cancelling it changes nothing.
			FontDialog fontDialog = new FontDialog();
			fontDialog.Font = RepertoriumConfiguration.NewDocumentFont;

			if (fontDialog.ShowDialog() == DialogResult.OK)
			{
				// Settings are reloaded before the font is changed, so Save writes the current
				// values for everything else.
				RepertoriumConfiguration.Load();
				RepertoriumConfiguration.NewDocumentFont = fontDialog.Font;
				RepertoriumConfiguration.Save();
				// The new font is applied at once to the text box.
				InitializeFont();
			}
		}

		#endregion

		#region Generated Code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private RichTextBox tresc;
		private Panel DataPanel;
		private Panel SidesContentPanel;
		private Panel ContentPanel;
		private Panel SidesAndLabelPanel;
		private Button FontButton;
		private ListView strony;
		private ColumnHeader SideLpColumnHeader;
		private ColumnHeader SideFirstNameColumnHeader;
		private ColumnHeader SideSurenameColumnHeader;
		private ColumnHeader SideDescriptionColumnHeader;
		private GroupBox klienciGroupBox;
		private ColumnHeader nazwaColumnHeader;
		private Button zaznaczOS;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private TabControl czynnoscTabControl;
		private TabPage krTrescCzynnosciTabPage;
		private TabPage analizaTabPage;
		private ToolStrip operationDetailsToolStrip;
		private ToolStripButton dodajKlientaTSButton;
		private ToolStripButton edytujKlientaTSButton;
		private ToolStripButton zapiszdoDBKlientaTSButton;
		private ToolStripButton usunKlientaTSButton;
		private Panel analizaPanel;
		private DateTimePicker analizaDataDTP;
		private Label analizaDataLabel;
		private Label analizaUslugodawcaLabel;
		private TabControl analizaTabControl;
		private TabPage opisTabPage;
		private TabPage uwagiTabPage;
		private ComboBox analizaUslugodawcaCB;
		private TextBox analizaOpisTB;
		private TextBox analizaUwagiTB;
		private Button BTtytulDoTresci;
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SidesContentPanel = new System.Windows.Forms.Panel();
            this.SidesAndLabelPanel = new System.Windows.Forms.Panel();
            this.klienciGroupBox = new System.Windows.Forms.GroupBox();
            this.operationDetailsToolStrip = new System.Windows.Forms.ToolStrip();
            this.dodajKlientaTSButton = new System.Windows.Forms.ToolStripButton();
            this.edytujKlientaTSButton = new System.Windows.Forms.ToolStripButton();
            this.zapiszdoDBKlientaTSButton = new System.Windows.Forms.ToolStripButton();
            this.usunKlientaTSButton = new System.Windows.Forms.ToolStripButton();
            this.strony = new System.Windows.Forms.ListView();
            this.SideLpColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SideFirstNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SideSurenameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.nazwaColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SideDescriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.czynnoscTabControl = new System.Windows.Forms.TabControl();
            this.krTrescCzynnosciTabPage = new System.Windows.Forms.TabPage();
            this.tresc = new System.Windows.Forms.RichTextBox();
            this.zaznaczOS = new System.Windows.Forms.Button();
            this.FontButton = new System.Windows.Forms.Button();
            this.BTtytulDoTresci = new System.Windows.Forms.Button();
            this.analizaTabPage = new System.Windows.Forms.TabPage();
            this.analizaPanel = new System.Windows.Forms.Panel();
            this.analizaUslugodawcaCB = new System.Windows.Forms.ComboBox();
            this.analizaDataDTP = new System.Windows.Forms.DateTimePicker();
            this.analizaDataLabel = new System.Windows.Forms.Label();
            this.analizaUslugodawcaLabel = new System.Windows.Forms.Label();
            this.analizaTabControl = new System.Windows.Forms.TabControl();
            this.opisTabPage = new System.Windows.Forms.TabPage();
            this.analizaOpisTB = new System.Windows.Forms.TextBox();
            this.uwagiTabPage = new System.Windows.Forms.TabPage();
            this.analizaUwagiTB = new System.Windows.Forms.TextBox();
            this.DataPanel = new System.Windows.Forms.Panel();
            this.SidesContentPanel.SuspendLayout();
            this.SidesAndLabelPanel.SuspendLayout();
            this.klienciGroupBox.SuspendLayout();
            this.operationDetailsToolStrip.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.czynnoscTabControl.SuspendLayout();
            this.krTrescCzynnosciTabPage.SuspendLayout();
            this.analizaTabPage.SuspendLayout();
            this.analizaPanel.SuspendLayout();
            this.analizaTabControl.SuspendLayout();
            this.opisTabPage.SuspendLayout();
            this.uwagiTabPage.SuspendLayout();
            this.DataPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SidesContentPanel
            // 
            this.SidesContentPanel.Controls.Add(this.SidesAndLabelPanel);
            this.SidesContentPanel.Controls.Add(this.ContentPanel);
            this.SidesContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SidesContentPanel.Location = new System.Drawing.Point(0, 0);
            this.SidesContentPanel.Name = "SidesContentPanel";
            this.SidesContentPanel.Size = new System.Drawing.Size(650, 464);
            this.SidesContentPanel.TabIndex = 10;
            // 
            // SidesAndLabelPanel
            // 
            this.SidesAndLabelPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SidesAndLabelPanel.Controls.Add(this.klienciGroupBox);
            this.SidesAndLabelPanel.Location = new System.Drawing.Point(0, 0);
            this.SidesAndLabelPanel.Name = "SidesAndLabelPanel";
            this.SidesAndLabelPanel.Size = new System.Drawing.Size(650, 174);
            this.SidesAndLabelPanel.TabIndex = 0;
            // 
            // klienciGroupBox
            // 
            this.klienciGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.klienciGroupBox.Controls.Add(this.operationDetailsToolStrip);
            this.klienciGroupBox.Controls.Add(this.strony);
            this.klienciGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.klienciGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.klienciGroupBox.Location = new System.Drawing.Point(4, 0);
            this.klienciGroupBox.Name = "klienciGroupBox";
            this.klienciGroupBox.Size = new System.Drawing.Size(642, 169);
            this.klienciGroupBox.TabIndex = 4;
            this.klienciGroupBox.TabStop = false;
            this.klienciGroupBox.Text = "Strony czynności notarialnej (klienci)";
            // 
            // operationDetailsToolStrip
            // 
            this.operationDetailsToolStrip.BackgroundImage = global::Controls.Properties.Resources.tlo_menu;
            this.operationDetailsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dodajKlientaTSButton,
            this.edytujKlientaTSButton,
            this.zapiszdoDBKlientaTSButton,
            this.usunKlientaTSButton});
            this.operationDetailsToolStrip.Location = new System.Drawing.Point(3, 16);
            this.operationDetailsToolStrip.Name = "operationDetailsToolStrip";
            this.operationDetailsToolStrip.Size = new System.Drawing.Size(636, 25);
            this.operationDetailsToolStrip.TabIndex = 4;
            this.operationDetailsToolStrip.Text = "toolStrip1";
            // 
            // dodajKlientaTSButton
            // 
            this.dodajKlientaTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dodajKlientaTSButton.Image = global::Controls.Properties.Resources.user_add;
            this.dodajKlientaTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dodajKlientaTSButton.Name = "dodajKlientaTSButton";
            this.dodajKlientaTSButton.Size = new System.Drawing.Size(23, 22);
            this.dodajKlientaTSButton.Text = "Dadaj";
            this.dodajKlientaTSButton.Click += new System.EventHandler(this.nowyButton_Click);
            // 
            // edytujKlientaTSButton
            // 
            this.edytujKlientaTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.edytujKlientaTSButton.Image = global::Controls.Properties.Resources.user;
            this.edytujKlientaTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.edytujKlientaTSButton.Name = "edytujKlientaTSButton";
            this.edytujKlientaTSButton.Size = new System.Drawing.Size(23, 22);
            this.edytujKlientaTSButton.Text = "Edytuj";
            this.edytujKlientaTSButton.Click += new System.EventHandler(this.EditSideButton_Click);
            // 
            // zapiszdoDBKlientaTSButton
            // 
            this.zapiszdoDBKlientaTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zapiszdoDBKlientaTSButton.Image = global::Controls.Properties.Resources.user_add_db1;
            this.zapiszdoDBKlientaTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zapiszdoDBKlientaTSButton.Name = "zapiszdoDBKlientaTSButton";
            this.zapiszdoDBKlientaTSButton.Size = new System.Drawing.Size(23, 22);
            this.zapiszdoDBKlientaTSButton.Text = "Zapisz do bazy";
            this.zapiszdoDBKlientaTSButton.Click += new System.EventHandler(this.SaveSideToDataBaseButton_Click);
            // 
            // usunKlientaTSButton
            // 
            this.usunKlientaTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.usunKlientaTSButton.Image = global::Controls.Properties.Resources.user_delete;
            this.usunKlientaTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.usunKlientaTSButton.Name = "usunKlientaTSButton";
            this.usunKlientaTSButton.Size = new System.Drawing.Size(23, 22);
            this.usunKlientaTSButton.Text = "Usuń";
            this.usunKlientaTSButton.Click += new System.EventHandler(this.RemoveSideButton_Click);
            // 
            // strony
            // 
            this.strony.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.strony.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SideLpColumnHeader,
            this.SideFirstNameColumnHeader,
            this.SideSurenameColumnHeader,
            this.nazwaColumnHeader,
            this.SideDescriptionColumnHeader});
            this.strony.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.strony.ForeColor = System.Drawing.Color.Black;
            this.strony.FullRowSelect = true;
            this.strony.GridLines = true;
            this.strony.Location = new System.Drawing.Point(4, 44);
            this.strony.Name = "strony";
            this.strony.Size = new System.Drawing.Size(634, 117);
            this.strony.TabIndex = 0;
            this.strony.UseCompatibleStateImageBehavior = false;
            this.strony.View = System.Windows.Forms.View.Details;
            this.strony.SelectedIndexChanged += new System.EventHandler(this.strony_SelectedIndexChanged);
            this.strony.DoubleClick += new System.EventHandler(this.strony_DoubleClick);
            // 
            // SideLpColumnHeader
            // 
            this.SideLpColumnHeader.Text = "Lp.";
            this.SideLpColumnHeader.Width = 30;
            // 
            // SideFirstNameColumnHeader
            // 
            this.SideFirstNameColumnHeader.Text = "Imię";
            this.SideFirstNameColumnHeader.Width = 62;
            // 
            // SideSurenameColumnHeader
            // 
            this.SideSurenameColumnHeader.Text = "Nazwisko";
            this.SideSurenameColumnHeader.Width = 100;
            // 
            // nazwaColumnHeader
            // 
            this.nazwaColumnHeader.Text = "Nazwa";
            this.nazwaColumnHeader.Width = 96;
            // 
            // SideDescriptionColumnHeader
            // 
            this.SideDescriptionColumnHeader.Text = "Opis";
            this.SideDescriptionColumnHeader.Width = 566;
            // 
            // ContentPanel
            // 
            this.ContentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ContentPanel.Controls.Add(this.czynnoscTabControl);
            this.ContentPanel.Location = new System.Drawing.Point(0, 175);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(650, 289);
            this.ContentPanel.TabIndex = 0;
            // 
            // czynnoscTabControl
            // 
            this.czynnoscTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.czynnoscTabControl.Controls.Add(this.krTrescCzynnosciTabPage);
            this.czynnoscTabControl.Controls.Add(this.analizaTabPage);
            this.czynnoscTabControl.Location = new System.Drawing.Point(4, 3);
            this.czynnoscTabControl.Name = "czynnoscTabControl";
            this.czynnoscTabControl.SelectedIndex = 0;
            this.czynnoscTabControl.Size = new System.Drawing.Size(642, 282);
            this.czynnoscTabControl.TabIndex = 7;
            // 
            // krTrescCzynnosciTabPage
            // 
            this.krTrescCzynnosciTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(242)))), ((int)(((byte)(203)))));
            this.krTrescCzynnosciTabPage.Controls.Add(this.tresc);
            this.krTrescCzynnosciTabPage.Controls.Add(this.zaznaczOS);
            this.krTrescCzynnosciTabPage.Controls.Add(this.FontButton);
            this.krTrescCzynnosciTabPage.Controls.Add(this.BTtytulDoTresci);
            this.krTrescCzynnosciTabPage.Location = new System.Drawing.Point(4, 22);
            this.krTrescCzynnosciTabPage.Name = "krTrescCzynnosciTabPage";
            this.krTrescCzynnosciTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.krTrescCzynnosciTabPage.Size = new System.Drawing.Size(634, 256);
            this.krTrescCzynnosciTabPage.TabIndex = 0;
            this.krTrescCzynnosciTabPage.Text = "Krótka treść czynności";
            // 
            // tresc
            // 
            this.tresc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tresc.Location = new System.Drawing.Point(4, 29);
            this.tresc.Name = "tresc";
            this.tresc.Size = new System.Drawing.Size(626, 222);
            this.tresc.TabIndex = 1;
            this.tresc.Text = "";
            this.tresc.TextChanged += new System.EventHandler(this.tresc_TextChanged);
            // 
            // zaznaczOS
            // 
            this.zaznaczOS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.zaznaczOS.Location = new System.Drawing.Point(407, 3);
            this.zaznaczOS.Name = "zaznaczOS";
            this.zaznaczOS.Size = new System.Drawing.Size(122, 23);
            this.zaznaczOS.TabIndex = 6;
            this.zaznaczOS.Text = "Znacznik do OS";
            this.zaznaczOS.UseVisualStyleBackColor = true;
            this.zaznaczOS.Click += new System.EventHandler(this.zaznaczOS_Click);
            // 
            // FontButton
            // 
            this.FontButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FontButton.Location = new System.Drawing.Point(553, 3);
            this.FontButton.Name = "FontButton";
            this.FontButton.Size = new System.Drawing.Size(75, 24);
            this.FontButton.TabIndex = 4;
            this.FontButton.Text = "Czcionka";
            this.FontButton.UseVisualStyleBackColor = true;
            this.FontButton.Click += new System.EventHandler(this.FontButton_Click);
            // 
            // BTtytulDoTresci
            // 
            this.BTtytulDoTresci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTtytulDoTresci.Location = new System.Drawing.Point(256, 2);
            this.BTtytulDoTresci.Name = "BTtytulDoTresci";
            this.BTtytulDoTresci.Size = new System.Drawing.Size(125, 24);
            this.BTtytulDoTresci.TabIndex = 5;
            this.BTtytulDoTresci.Text = "Wstaw tytuł czynności";
            this.BTtytulDoTresci.UseVisualStyleBackColor = true;
            this.BTtytulDoTresci.Click += new System.EventHandler(this.BTtytulDoTresci_Click);
            // 
            // analizaTabPage
            // 
            this.analizaTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(242)))), ((int)(((byte)(203)))));
            this.analizaTabPage.Controls.Add(this.analizaPanel);
            this.analizaTabPage.Controls.Add(this.analizaTabControl);
            this.analizaTabPage.Location = new System.Drawing.Point(4, 22);
            this.analizaTabPage.Name = "analizaTabPage";
            this.analizaTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.analizaTabPage.Size = new System.Drawing.Size(634, 256);
            this.analizaTabPage.TabIndex = 1;
            this.analizaTabPage.Text = "Analiza";
            // 
            // analizaPanel
            // 
            this.analizaPanel.Controls.Add(this.analizaUslugodawcaCB);
            this.analizaPanel.Controls.Add(this.analizaDataDTP);
            this.analizaPanel.Controls.Add(this.analizaDataLabel);
            this.analizaPanel.Controls.Add(this.analizaUslugodawcaLabel);
            this.analizaPanel.Location = new System.Drawing.Point(94, 1);
            this.analizaPanel.Name = "analizaPanel";
            this.analizaPanel.Size = new System.Drawing.Size(533, 22);
            this.analizaPanel.TabIndex = 1;
            // 
            // analizaUslugodawcaCB
            // 
            this.analizaUslugodawcaCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.analizaUslugodawcaCB.DropDownWidth = 324;
            this.analizaUslugodawcaCB.Location = new System.Drawing.Point(104, 0);
            this.analizaUslugodawcaCB.Name = "analizaUslugodawcaCB";
            this.analizaUslugodawcaCB.Size = new System.Drawing.Size(168, 21);
            this.analizaUslugodawcaCB.TabIndex = 12;
            this.analizaUslugodawcaCB.SelectedIndexChanged += new System.EventHandler(this.analizaUslugodawcaCB_SelectedIndexChanged);
            // 
            // analizaDataDTP
            // 
            this.analizaDataDTP.Location = new System.Drawing.Point(316, 1);
            this.analizaDataDTP.Name = "analizaDataDTP";
            this.analizaDataDTP.Size = new System.Drawing.Size(200, 20);
            this.analizaDataDTP.TabIndex = 2;
            this.analizaDataDTP.ValueChanged += new System.EventHandler(this.analizaDataDTP_ValueChanged);
            // 
            // analizaDataLabel
            // 
            this.analizaDataLabel.AutoSize = true;
            this.analizaDataLabel.Location = new System.Drawing.Point(275, 5);
            this.analizaDataLabel.Name = "analizaDataLabel";
            this.analizaDataLabel.Size = new System.Drawing.Size(38, 13);
            this.analizaDataLabel.TabIndex = 1;
            this.analizaDataLabel.Text = "w dniu";
            // 
            // analizaUslugodawcaLabel
            // 
            this.analizaUslugodawcaLabel.AutoSize = true;
            this.analizaUslugodawcaLabel.Location = new System.Drawing.Point(4, 5);
            this.analizaUslugodawcaLabel.Name = "analizaUslugodawcaLabel";
            this.analizaUslugodawcaLabel.Size = new System.Drawing.Size(92, 13);
            this.analizaUslugodawcaLabel.TabIndex = 0;
            this.analizaUslugodawcaLabel.Text = "Analizę sporządził";
            // 
            // analizaTabControl
            // 
            this.analizaTabControl.Controls.Add(this.opisTabPage);
            this.analizaTabControl.Controls.Add(this.uwagiTabPage);
            this.analizaTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.analizaTabControl.Location = new System.Drawing.Point(3, 3);
            this.analizaTabControl.Name = "analizaTabControl";
            this.analizaTabControl.SelectedIndex = 0;
            this.analizaTabControl.Size = new System.Drawing.Size(628, 250);
            this.analizaTabControl.TabIndex = 0;
            // 
            // opisTabPage
            // 
            this.opisTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(242)))), ((int)(((byte)(203)))));
            this.opisTabPage.Controls.Add(this.analizaOpisTB);
            this.opisTabPage.Location = new System.Drawing.Point(4, 22);
            this.opisTabPage.Name = "opisTabPage";
            this.opisTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.opisTabPage.Size = new System.Drawing.Size(620, 224);
            this.opisTabPage.TabIndex = 0;
            this.opisTabPage.Text = "Opis";
            // 
            // analizaOpisTB
            // 
            this.analizaOpisTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.analizaOpisTB.Location = new System.Drawing.Point(3, 3);
            this.analizaOpisTB.Multiline = true;
            this.analizaOpisTB.Name = "analizaOpisTB";
            this.analizaOpisTB.Size = new System.Drawing.Size(614, 218);
            this.analizaOpisTB.TabIndex = 0;
            this.analizaOpisTB.TextChanged += new System.EventHandler(this.analizaOpisTB_TextChanged);
            // 
            // uwagiTabPage
            // 
            this.uwagiTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(242)))), ((int)(((byte)(203)))));
            this.uwagiTabPage.Controls.Add(this.analizaUwagiTB);
            this.uwagiTabPage.Location = new System.Drawing.Point(4, 22);
            this.uwagiTabPage.Name = "uwagiTabPage";
            this.uwagiTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.uwagiTabPage.Size = new System.Drawing.Size(620, 224);
            this.uwagiTabPage.TabIndex = 1;
            this.uwagiTabPage.Text = "Uwagi";
            // 
            // analizaUwagiTB
            // 
            this.analizaUwagiTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.analizaUwagiTB.Location = new System.Drawing.Point(3, 3);
            this.analizaUwagiTB.Multiline = true;
            this.analizaUwagiTB.Name = "analizaUwagiTB";
            this.analizaUwagiTB.Size = new System.Drawing.Size(614, 218);
            this.analizaUwagiTB.TabIndex = 1;
            this.analizaUwagiTB.TextChanged += new System.EventHandler(this.analizaUwagiTB_TextChanged);
            // 
            // DataPanel
            // 
            this.DataPanel.Controls.Add(this.SidesContentPanel);
            this.DataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataPanel.Location = new System.Drawing.Point(0, 0);
            this.DataPanel.Name = "DataPanel";
            this.DataPanel.Size = new System.Drawing.Size(650, 464);
            this.DataPanel.TabIndex = 12;
            // 
            // OperationDetails
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(242)))), ((int)(((byte)(203)))));
            this.Controls.Add(this.DataPanel);
            this.Name = "OperationDetails";
            this.Size = new System.Drawing.Size(650, 464);
            this.SidesContentPanel.ResumeLayout(false);
            this.SidesAndLabelPanel.ResumeLayout(false);
            this.klienciGroupBox.ResumeLayout(false);
            this.klienciGroupBox.PerformLayout();
            this.operationDetailsToolStrip.ResumeLayout(false);
            this.operationDetailsToolStrip.PerformLayout();
            this.ContentPanel.ResumeLayout(false);
            this.czynnoscTabControl.ResumeLayout(false);
            this.krTrescCzynnosciTabPage.ResumeLayout(false);
            this.analizaTabPage.ResumeLayout(false);
            this.analizaPanel.ResumeLayout(false);
            this.analizaPanel.PerformLayout();
            this.analizaTabControl.ResumeLayout(false);
            this.opisTabPage.ResumeLayout(false);
            this.opisTabPage.PerformLayout();
            this.uwagiTabPage.ResumeLayout(false);
            this.uwagiTabPage.PerformLayout();
            this.DataPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Builds the new text from the deed's stored Tresc rather than from the box; while a deed
		/// is assigned, tresc_TextChanged keeps the two equal.
		/// </summary>
		private void BTtytulDoTresci_Click(object sender, EventArgs e)
		{
			if (czynnosc == null) return;
			// The 15-character header "AKT NOTARIALNY\n" is kept first and the title goes right
			// after it. For "AKT NOTARIALNY\nSprzedaż..." the title is inserted at index 15; any
			// other text gets the title as its first line.
			if (czynnosc.Dane.Tresc.Length >= 15 && czynnosc.Dane.Tresc.Substring(0, 15) == "AKT NOTARIALNY\n")
			{
				czynnosc.Dane.Tresc = czynnosc.Dane.Tresc.Insert(15, czynnosc.Dane.Tytul + "\n");
			}
			else
			{
				czynnosc.Dane.Tresc = czynnosc.Dane.Tytul + "\n" + czynnosc.Dane.Tresc;
			}
			
			// Writing the box fires tresc_TextChanged, which stores the same text back into the
			// deed.
			tresc.Text = czynnosc.Dane.Tresc;
		}

		private void zaznaczOS_Click(object sender, EventArgs e)
		{
			// Works on the box text alone, with or without a deed; if one is assigned, the new
			// text reaches it through tresc_TextChanged.
			int i = tresc.SelectionStart;
			int j = tresc.SelectionStart + tresc.SelectionLength;
			// The closing marker goes in before the opening one so index i still points at the
			// same place. For a selection starting at 3 with length 4, "<os00>" goes in at 7 and
			// then at 3. With no selection, both markers land side by side at the cursor.
			tresc.Text = tresc.Text.Insert(j, "<os00>").Insert(i, "<os00>");
		}

		/// <summary>
		/// Like tresc_TextChanged, this handler and the remarks handler store the box text on every
		/// change, including the fill done by FromCzynnosc.
		/// </summary>
		private void analizaOpisTB_TextChanged(object sender, EventArgs e)
		{
			if (czynnosc == null) return;
			czynnosc.Dane.AnalizaOpis = analizaOpisTB.Text;
		}

		private void analizaUwagiTB_TextChanged(object sender, EventArgs e)
		{
			if (czynnosc == null) return;
			czynnosc.Dane.AnalizaUwagi = analizaUwagiTB.Text;
		}

		private void analizaUslugodawcaCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Binding and clearing the combo raise this event with no item or no deed, so both are
			// checked before writing.
			if (analizaUslugodawcaCB.SelectedIndex > -1 && czynnosc != null)
			{
				// Items come from the UslugodawcaListLite bound in InitializeUslugodawcy, so the
				// cast holds. Choosing "brak" stores 0, which FromCzynnosc later shows as an empty
				// box.
				czynnosc.Dane.AnalizaUslugodawca = ((UslugodawcaDaneLite)analizaUslugodawcaCB.SelectedItem).IdUslugodawcy;
			}
		}

		private void analizaDataDTP_ValueChanged(object sender, EventArgs e)
		{
			if (czynnosc == null) return;
			// The picker value is stored on each change, so a deed whose date was 1900 or earlier
			// gets a date only once the picker value changes.
			czynnosc.Dane.AnalizaData = analizaDataDTP.Value;
		}
	}
}
