/*
 * Shows the editor's stored settings in a tabbed dialog and writes the user's changes back to
 * EdytorConfiguration.Edytor. The constructor fills the alignment lists, builds the controls, sets
 * baseline values and fills the shared key table. Load rereads the configuration and binds the
 * alignment combos. It also builds a tree of macro methods found by reflection, binds the VAT-rate
 * list when a database check succeeds, and then runs LoadIni to copy stored values into the
 * controls. zapStr_Click and SaveIni copy the controls back, write the configuration and close the
 * form. The shortcut tab binds or clears ALT+key shortcuts through Connect.mWordApp, and the
 * colouring checkboxes act on Connect.AKT3doc.
 */
using Word = Microsoft.Office.Interop.Word;
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using FENLETEC.DB;
using FENLETEC.Classes.Attributes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.Configuration.Edytor;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.BasicData;
using System.Collections.Generic;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Summary description for UstawieniaForm.
	/// </summary>
	public class UstawieniaForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
    /// <summary>
    /// This field is static, so every instance of the form shares the same Word application.
    /// </summary>
    private static Word.Application mWordApp;
    /// <summary>
    /// Shared by every instance of the form and exposed only through the read-only HeaderText
    /// property.
    /// </summary>
    private static string mHeaderText;
    /// <summary>
    /// keysToBind is static and is rebuilt with the same contents by each constructor.
    /// </summary>
    private static string[,] keysToBind;
    /// <summary>
    /// Becomes the DataSource of wyrownajParagrafComboBox in UstawieniaForm_Load. Each entry pairs
    /// a display text with AlignValue 1, 2 or 3.
    /// </summary>
    private ArrayList mAlignOptions = new ArrayList();
    /// <summary>
    /// Becomes the DataSource of wyrownajOsobeComboBox. It holds the same three texts and values as
    /// mAlignOptions.
    /// </summary>
    private ArrayList mAlignOptions2 = new ArrayList();

    /// <summary>
    /// The steps run in a set order: fill the alignment lists, create the controls, set baseline
    /// values, then fill keysToBind. Binding the combos and reading the stored configuration are
    /// left to the Load event.
    /// </summary>
    public UstawieniaForm()
    {
      #region aligment_schema
      // The two combos get separate lists. If they shared one list, they would share a binding
      // position and change selection together.
      mAlignOptions.Add(new AlignOptionObject("do lewej",1));
      mAlignOptions.Add(new AlignOptionObject("do prawej",2));
      mAlignOptions.Add(new AlignOptionObject("do srodka",3));

      mAlignOptions2.Add(new AlignOptionObject("do lewej",1));
      mAlignOptions2.Add(new AlignOptionObject("do prawej",2));
      mAlignOptions2.Add(new AlignOptionObject("do srodka",3));
      #endregion

      // InitializeComponent has to come before loadAlign, because loadAlign writes to the checkbox
      // and combo fields created here. Run earlier, those fields would still be null and the
      // writes would throw.
      InitializeComponent();

      loadAlign();
			
      // Column 0 holds the WdKey member name and column 1 holds the character typed in keyTB. Each
      // character appears once, which is what lets setKeyBT_Click stop at the first match.
      keysToBind = new string[46,2];
      // Rows 0 to 9 are the digits. The remaining rows follow the alphabetical order of the WdKey
      // names, not the order of the characters: for example, row 12 is the backquote, placed
      // between B and C.
      keysToBind[0, 0] = "wdKey0";
      keysToBind[0, 1] = "0";
      keysToBind[1, 0] = "wdKey1";
      keysToBind[1, 1] = "1";
      keysToBind[2, 0] = "wdKey2";
      keysToBind[2, 1] = "2";
      keysToBind[3, 0] = "wdKey3";
      keysToBind[3, 1] = "3";
      keysToBind[4, 0] = "wdKey4";
      keysToBind[4, 1] = "4";
      keysToBind[5, 0] = "wdKey5";
      keysToBind[5, 1] = "5";
      keysToBind[6, 0] = "wdKey6";
      keysToBind[6, 1] = "6";
      keysToBind[7, 0] = "wdKey7";
      keysToBind[7, 1] = "7";
      keysToBind[8, 0] = "wdKey8";
      keysToBind[8, 1] = "8";
      keysToBind[9, 0] = "wdKey9";
      keysToBind[9, 1] = "9";
      keysToBind[10, 0] = "wdKeyA";
      keysToBind[10, 1] = "A";
      keysToBind[11, 0] = "wdKeyB";
      keysToBind[11, 1] = "B";
      keysToBind[12, 0] = "wdKeyBackSingleQuote";
      keysToBind[12, 1] = "`";
      keysToBind[13, 0] = "wdKeyC";
      keysToBind[13, 1] = "C";
      keysToBind[14, 0] = "wdKeyCloseSquareBrace";
      keysToBind[14, 1] = "]";
      keysToBind[15, 0] = "wdKeyComma";
      keysToBind[15, 1] = ",";
      keysToBind[16, 0] = "wdKeyD";
      keysToBind[16, 1] = "D";
      keysToBind[17, 0] = "wdKeyE";
      keysToBind[17, 1] = "E";
      keysToBind[18, 0] = "wdKeyEquals";
      keysToBind[18, 1] = "=";
      keysToBind[19, 0] = "wdKeyF";
      keysToBind[19, 1] = "F";
      keysToBind[20, 0] = "wdKeyG";
      keysToBind[20, 1] = "G";
      keysToBind[21, 0] = "wdKeyH";
      keysToBind[21, 1] = "H";
      keysToBind[22, 0] = "wdKeyHyphen";
      keysToBind[22, 1] = "-";
      keysToBind[23, 0] = "wdKeyI";
      keysToBind[23, 1] = "I";
      keysToBind[24, 0] = "wdKeyJ";
      keysToBind[24, 1] = "J";
      keysToBind[25, 0] = "wdKeyK";
      keysToBind[25, 1] = "K";
      keysToBind[26, 0] = "wdKeyL";
      keysToBind[26, 1] = "L";
      keysToBind[27, 0] = "wdKeyM";
      keysToBind[27, 1] = "M";
      keysToBind[28, 0] = "wdKeyN";
      keysToBind[28, 1] = "N";
      // The plus sign maps to wdKeyNumericAdd rather than to a key on the main keyboard row, so
      // typing + binds ALT with that key.
      keysToBind[29, 0] = "wdKeyNumericAdd";
      keysToBind[29, 1] = "+";
      keysToBind[30, 0] = "wdKeyO";
      keysToBind[30, 1] = "O";
      keysToBind[31, 0] = "wdKeyOpenSquareBrace";
      keysToBind[31, 1] = "[";
      keysToBind[32, 0] = "wdKeyP";
      keysToBind[32, 1] = "P";
      keysToBind[33, 0] = "wdKeyPeriod";
      keysToBind[33, 1] = ".";
      keysToBind[34, 0] = "wdKeyQ";
      keysToBind[34, 1] = "Q";
      keysToBind[35, 0] = "wdKeyR";
      keysToBind[35, 1] = "R";
      keysToBind[36, 0] = "wdKeyS";
      keysToBind[36, 1] = "S";
      keysToBind[37, 0] = "wdKeySemiColon";
      keysToBind[37, 1] = ";";
      keysToBind[38, 0] = "wdKeySlash";
      keysToBind[38, 1] = "/";
      keysToBind[39, 0] = "wdKeyT";
      keysToBind[39, 1] = "T";
      keysToBind[40, 0] = "wdKeyU";
      keysToBind[40, 1] = "U";
      keysToBind[41, 0] = "wdKeyV";
      keysToBind[41, 1] = "V";
      keysToBind[42, 0] = "wdKeyW";
      keysToBind[42, 1] = "W";
      keysToBind[43, 0] = "wdKeyX";
      keysToBind[43, 1] = "X";
      keysToBind[44, 0] = "wdKeyY";
      keysToBind[44, 1] = "Y";
      keysToBind[45, 0] = "wdKeyZ";
      keysToBind[45, 1] = "Z";
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only the designer container is disposed here. Controls in the Controls collection are
      // disposed by the base Form call below.
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      // The base call runs in both cases, whether or not disposing is true.
      base.Dispose( disposing );
    }

    /// <summary>
    /// These read-only properties return the live checkbox state rather than the saved
    /// configuration, so while the form is open they include unsaved edits.
    /// </summary>
    public bool spacjeWZakladkach
    {
      get { return spacjeWZakladkachCheckBox.Checked; }
    }

    public bool zaznaczajRodzajeOplat
    {
      get { return zaznaczajRodzajeCheckBox.Checked; }
    }

    public bool zaznaczajGrupyOplat
    {
      get { return zaznaczajGrupyCheckBox.Checked; }
    }

    public bool kropkiWTysiacach
    {
      get { return kropkiWTysChBox.Checked; }
    }

    public bool dodajZl
    {
      get { return dodajZlCheckBox.Checked; }
    }

    /// <summary>
    /// The shortcut handlers in this form use Connect.mWordApp, not this property or the static
    /// field behind it.
    /// </summary>
    public Word.Application WordApplication
    {
      get { return mWordApp; }
      set { mWordApp = value; }
    }

    public string HeaderText
    {
      get { return mHeaderText; }
    }

    #region Component Designer generated code

    private System.Windows.Forms.Button zapStr;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.CheckBox usuwajTekstParagrafuCheckBox;
    private System.Windows.Forms.ComboBox wyrownajParagrafComboBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TabPage tabPage7;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage oplatyTabPage;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private System.Windows.Forms.ListView oplatyListView;
    private System.Windows.Forms.ColumnHeader lpOplatyColumnHeader;
    private System.Windows.Forms.ColumnHeader typOplatyColumnHeader;
    private System.Windows.Forms.ColumnHeader tekstColumnHeader;
    private System.Windows.Forms.CheckBox kreskujPrzyWstawieniuCheckBox;
    private System.Windows.Forms.CheckBox usuwajTekstOsobyCheckBox;
    private System.Windows.Forms.CheckBox opisWNowejLiniiCheckBox;
    private System.Windows.Forms.CheckBox nazwiskoPierwszeCheckBox;
    private System.Windows.Forms.ComboBox wyrownajOsobeComboBox;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.CheckBox dataNaPoczatkuCheckBox;
    private System.Windows.Forms.CheckBox liczbaNaPoczatkuCheckBox;
    private System.Windows.Forms.CheckBox spacjeWZakladkachCheckBox;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox dodajZlCheckBox;
    private System.Windows.Forms.CheckBox zaznaczajGrupyCheckBox;
    private System.Windows.Forms.CheckBox zaznaczajRodzajeCheckBox;
    private System.Windows.Forms.TabPage zaokragleniaTabPage;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    /// <summary>
    /// Each of the seven cbP… combos sits under the base-rounding heading, and each of the seven
    /// cb… combos without the P sits under the amount/tax heading. LoadIni and SaveIni pair each
    /// combo with exactly one configuration property.
    /// </summary>
    private System.Windows.Forms.ComboBox cbPOplataNotarialna;
    private System.Windows.Forms.ComboBox cbPPCC;
    private System.Windows.Forms.ComboBox cbPPodatekDarowizny;
    private System.Windows.Forms.ComboBox cbPOplataSkarbowa;
    private System.Windows.Forms.ComboBox cbPOplataSadowa;
    private System.Windows.Forms.ComboBox cbPODKW;
    private System.Windows.Forms.ComboBox cbPPodatekVat;
    private System.Windows.Forms.ComboBox cbODKW;
    private System.Windows.Forms.ComboBox cbOplataSadowa;
    private System.Windows.Forms.ComboBox cbOplataSkarbowa;
    private System.Windows.Forms.ComboBox cbPodatekDarowizny;
    private System.Windows.Forms.ComboBox cbPCC;
    private System.Windows.Forms.ComboBox cbOplataNotarialna;
    private System.Windows.Forms.ComboBox cbPodatekVat;
    private TextBox separatorDatyTB;
    private Label label3;
    private Button LoadIniZDBBT;
    private CheckBox czyscSymboleCheckBox;
    private CheckBox kropkiWTysChBox;
    private CheckBox kolOplatWGWstawiania;
    private CheckBox kolParWGWstawiania;
    private CheckBox tytolWTresciCzynnosci;
    private TabPage skrotyTabPage;
    private TreeView funcToKeyTreeView;
    private GroupBox klawiszeGroupBox;
    private Label keyOKLabel;
    private Button defaultKeyBT;
    /// <summary>
    /// Filled only by keyTB_KeyPress, which replaces the text with a single recognised character,
    /// so the box holds at most one character.
    /// </summary>
    private TextBox keyTB;
    private Label label5;
    private Button deleteKeyBT;
    private Button setKeyBT;
    private Label label14;
    private CheckBox kolOsobWgWstawianiaChB;
    private Button edycjaStawekBT;
    private ComboBox stawkaVatDefCB;

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "1",
            "Opłata notarialna",
            ""}, -1);
      System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "2",
            "Podatek VAT",
            ""}, -1);
      System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "3",
            "Opłata SD",
            ""}, -1);
      System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "4",
            "Opłata PCC",
            ""}, -1);
      System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "5",
            "Opłata sądowa",
            ""}, -1);
      System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "6",
            "Opłata skarbowa",
            ""}, -1);
      System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            "7",
            "Opłata za księgę wieczystą",
            ""}, -1);
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UstawieniaForm));
      this.zapStr = new System.Windows.Forms.Button();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.kolOplatWGWstawiania = new System.Windows.Forms.CheckBox();
      this.kropkiWTysChBox = new System.Windows.Forms.CheckBox();
      this.dodajZlCheckBox = new System.Windows.Forms.CheckBox();
      this.zaznaczajGrupyCheckBox = new System.Windows.Forms.CheckBox();
      this.zaznaczajRodzajeCheckBox = new System.Windows.Forms.CheckBox();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.tytolWTresciCzynnosci = new System.Windows.Forms.CheckBox();
      this.czyscSymboleCheckBox = new System.Windows.Forms.CheckBox();
      this.separatorDatyTB = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.spacjeWZakladkachCheckBox = new System.Windows.Forms.CheckBox();
      this.liczbaNaPoczatkuCheckBox = new System.Windows.Forms.CheckBox();
      this.dataNaPoczatkuCheckBox = new System.Windows.Forms.CheckBox();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.kreskujPrzyWstawieniuCheckBox = new System.Windows.Forms.CheckBox();
      this.kolOsobWgWstawianiaChB = new System.Windows.Forms.CheckBox();
      this.usuwajTekstOsobyCheckBox = new System.Windows.Forms.CheckBox();
      this.opisWNowejLiniiCheckBox = new System.Windows.Forms.CheckBox();
      this.nazwiskoPierwszeCheckBox = new System.Windows.Forms.CheckBox();
      this.wyrownajOsobeComboBox = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.kolParWGWstawiania = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.usuwajTekstParagrafuCheckBox = new System.Windows.Forms.CheckBox();
      this.wyrownajParagrafComboBox = new System.Windows.Forms.ComboBox();
      this.tabPage7 = new System.Windows.Forms.TabPage();
      this.LoadIniZDBBT = new System.Windows.Forms.Button();
      this.oplatyTabPage = new System.Windows.Forms.TabPage();
      this.oplatyListView = new System.Windows.Forms.ListView();
      this.lpOplatyColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.typOplatyColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.tekstColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.zaokragleniaTabPage = new System.Windows.Forms.TabPage();
      this.label13 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.cbPodatekVat = new System.Windows.Forms.ComboBox();
      this.cbODKW = new System.Windows.Forms.ComboBox();
      this.cbOplataSadowa = new System.Windows.Forms.ComboBox();
      this.cbOplataSkarbowa = new System.Windows.Forms.ComboBox();
      this.cbPodatekDarowizny = new System.Windows.Forms.ComboBox();
      this.cbPCC = new System.Windows.Forms.ComboBox();
      this.cbOplataNotarialna = new System.Windows.Forms.ComboBox();
      this.cbPPodatekVat = new System.Windows.Forms.ComboBox();
      this.cbPODKW = new System.Windows.Forms.ComboBox();
      this.cbPOplataSadowa = new System.Windows.Forms.ComboBox();
      this.cbPOplataSkarbowa = new System.Windows.Forms.ComboBox();
      this.cbPPodatekDarowizny = new System.Windows.Forms.ComboBox();
      this.cbPPCC = new System.Windows.Forms.ComboBox();
      this.cbPOplataNotarialna = new System.Windows.Forms.ComboBox();
      this.label11 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.skrotyTabPage = new System.Windows.Forms.TabPage();
      this.klawiszeGroupBox = new System.Windows.Forms.GroupBox();
      this.deleteKeyBT = new System.Windows.Forms.Button();
      this.setKeyBT = new System.Windows.Forms.Button();
      this.keyOKLabel = new System.Windows.Forms.Label();
      this.defaultKeyBT = new System.Windows.Forms.Button();
      this.keyTB = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.funcToKeyTreeView = new System.Windows.Forms.TreeView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
      this.edycjaStawekBT = new System.Windows.Forms.Button();
      this.stawkaVatDefCB = new System.Windows.Forms.ComboBox();
      this.label14 = new System.Windows.Forms.Label();
      this.tabPage1.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.tabPage7.SuspendLayout();
      this.oplatyTabPage.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.zaokragleniaTabPage.SuspendLayout();
      this.skrotyTabPage.SuspendLayout();
      this.klawiszeGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // zapStr
      // 
      this.zapStr.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.zapStr.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.zapStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.zapStr.Location = new System.Drawing.Point(524, 329);
      this.zapStr.Name = "zapStr";
      this.zapStr.Size = new System.Drawing.Size(72, 23);
      this.zapStr.TabIndex = 7;
      this.zapStr.Text = "Zapisz";
      this.zapStr.Click += new System.EventHandler(this.zapStr_Click);
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.groupBox1);
      this.tabPage1.Controls.Add(this.groupBox4);
      this.tabPage1.Controls.Add(this.groupBox3);
      this.tabPage1.Controls.Add(this.groupBox2);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(592, 302);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Formatowanie";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label14);
      this.groupBox1.Controls.Add(this.edycjaStawekBT);
      this.groupBox1.Controls.Add(this.stawkaVatDefCB);
      this.groupBox1.Controls.Add(this.kolOplatWGWstawiania);
      this.groupBox1.Controls.Add(this.kropkiWTysChBox);
      this.groupBox1.Controls.Add(this.dodajZlCheckBox);
      this.groupBox1.Controls.Add(this.zaznaczajGrupyCheckBox);
      this.groupBox1.Controls.Add(this.zaznaczajRodzajeCheckBox);
      this.groupBox1.Location = new System.Drawing.Point(8, 119);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(576, 88);
      this.groupBox1.TabIndex = 22;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Opłaty";
      // 
      // kolOplatWGWstawiania
      // 
      this.kolOplatWGWstawiania.Location = new System.Drawing.Point(16, 38);
      this.kolOplatWGWstawiania.Name = "kolOplatWGWstawiania";
      this.kolOplatWGWstawiania.Size = new System.Drawing.Size(160, 17);
      this.kolOplatWGWstawiania.TabIndex = 6;
      this.kolOplatWGWstawiania.Text = "Kolejność wg. wstawiania";
      // 
      // kropkiWTysChBox
      // 
      this.kropkiWTysChBox.Location = new System.Drawing.Point(376, 16);
      this.kropkiWTysChBox.Name = "kropkiWTysChBox";
      this.kropkiWTysChBox.Size = new System.Drawing.Size(129, 16);
      this.kropkiWTysChBox.TabIndex = 5;
      this.kropkiWTysChBox.Text = "Kropki w tysiącach";
      // 
      // dodajZlCheckBox
      // 
      this.dodajZlCheckBox.Location = new System.Drawing.Point(16, 16);
      this.dodajZlCheckBox.Name = "dodajZlCheckBox";
      this.dodajZlCheckBox.Size = new System.Drawing.Size(106, 16);
      this.dodajZlCheckBox.TabIndex = 4;
      this.dodajZlCheckBox.Text = "'zł' przy kwotach";
      // 
      // zaznaczajGrupyCheckBox
      // 
      this.zaznaczajGrupyCheckBox.Location = new System.Drawing.Point(128, 16);
      this.zaznaczajGrupyCheckBox.Name = "zaznaczajGrupyCheckBox";
      this.zaznaczajGrupyCheckBox.Size = new System.Drawing.Size(115, 16);
      this.zaznaczajGrupyCheckBox.TabIndex = 3;
      this.zaznaczajGrupyCheckBox.Text = "Koloruj grupy opłat";
      this.zaznaczajGrupyCheckBox.CheckedChanged += new System.EventHandler(this.zaznaczajGrupyCheckBox_CheckedChanged);
      // 
      // zaznaczajRodzajeCheckBox
      // 
      this.zaznaczajRodzajeCheckBox.Location = new System.Drawing.Point(249, 16);
      this.zaznaczajRodzajeCheckBox.Name = "zaznaczajRodzajeCheckBox";
      this.zaznaczajRodzajeCheckBox.Size = new System.Drawing.Size(129, 16);
      this.zaznaczajRodzajeCheckBox.TabIndex = 2;
      this.zaznaczajRodzajeCheckBox.Text = "Koloruj rodzaje opłat";
      this.zaznaczajRodzajeCheckBox.CheckedChanged += new System.EventHandler(this.zaznaczajRodzajeCheckBox_CheckedChanged);
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.tytolWTresciCzynnosci);
      this.groupBox4.Controls.Add(this.czyscSymboleCheckBox);
      this.groupBox4.Controls.Add(this.separatorDatyTB);
      this.groupBox4.Controls.Add(this.label3);
      this.groupBox4.Controls.Add(this.spacjeWZakladkachCheckBox);
      this.groupBox4.Controls.Add(this.liczbaNaPoczatkuCheckBox);
      this.groupBox4.Controls.Add(this.dataNaPoczatkuCheckBox);
      this.groupBox4.Location = new System.Drawing.Point(8, 213);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new System.Drawing.Size(576, 80);
      this.groupBox4.TabIndex = 21;
      this.groupBox4.TabStop = false;
      this.groupBox4.Text = "Inne";
      // 
      // tytolWTresciCzynnosci
      // 
      this.tytolWTresciCzynnosci.Location = new System.Drawing.Point(176, 58);
      this.tytolWTresciCzynnosci.Name = "tytolWTresciCzynnosci";
      this.tytolWTresciCzynnosci.Size = new System.Drawing.Size(202, 16);
      this.tytolWTresciCzynnosci.TabIndex = 7;
      this.tytolWTresciCzynnosci.Text = "Tytuł w krótkiej treści czynności";
      // 
      // czyscSymboleCheckBox
      // 
      this.czyscSymboleCheckBox.Location = new System.Drawing.Point(176, 38);
      this.czyscSymboleCheckBox.Name = "czyscSymboleCheckBox";
      this.czyscSymboleCheckBox.Size = new System.Drawing.Size(202, 16);
      this.czyscSymboleCheckBox.TabIndex = 6;
      this.czyscSymboleCheckBox.Text = "Wyczyść symbole przed wysłaniem do repertorium";
      // 
      // separatorDatyTB
      // 
      this.separatorDatyTB.Location = new System.Drawing.Point(274, 14);
      this.separatorDatyTB.MaxLength = 1;
      this.separatorDatyTB.Name = "separatorDatyTB";
      this.separatorDatyTB.Size = new System.Drawing.Size(32, 20);
      this.separatorDatyTB.TabIndex = 5;
      this.separatorDatyTB.Text = "-";
      // 
      // label3
      // 
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label3.Location = new System.Drawing.Point(182, 17);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(86, 16);
      this.label3.TabIndex = 4;
      this.label3.Text = "Separator daty:";
      // 
      // spacjeWZakladkachCheckBox
      // 
      this.spacjeWZakladkachCheckBox.Location = new System.Drawing.Point(16, 58);
      this.spacjeWZakladkachCheckBox.Name = "spacjeWZakladkachCheckBox";
      this.spacjeWZakladkachCheckBox.Size = new System.Drawing.Size(136, 16);
      this.spacjeWZakladkachCheckBox.TabIndex = 3;
      this.spacjeWZakladkachCheckBox.Text = "Spacje w zakładkach";
      // 
      // liczbaNaPoczatkuCheckBox
      // 
      this.liczbaNaPoczatkuCheckBox.Location = new System.Drawing.Point(16, 37);
      this.liczbaNaPoczatkuCheckBox.Name = "liczbaNaPoczatkuCheckBox";
      this.liczbaNaPoczatkuCheckBox.Size = new System.Drawing.Size(160, 16);
      this.liczbaNaPoczatkuCheckBox.TabIndex = 2;
      this.liczbaNaPoczatkuCheckBox.Text = "Liczba na początku";
      // 
      // dataNaPoczatkuCheckBox
      // 
      this.dataNaPoczatkuCheckBox.Location = new System.Drawing.Point(16, 16);
      this.dataNaPoczatkuCheckBox.Name = "dataNaPoczatkuCheckBox";
      this.dataNaPoczatkuCheckBox.Size = new System.Drawing.Size(160, 16);
      this.dataNaPoczatkuCheckBox.TabIndex = 1;
      this.dataNaPoczatkuCheckBox.Text = "Data liczbowo na początku";
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.kreskujPrzyWstawieniuCheckBox);
      this.groupBox3.Controls.Add(this.kolOsobWgWstawianiaChB);
      this.groupBox3.Controls.Add(this.usuwajTekstOsobyCheckBox);
      this.groupBox3.Controls.Add(this.opisWNowejLiniiCheckBox);
      this.groupBox3.Controls.Add(this.nazwiskoPierwszeCheckBox);
      this.groupBox3.Controls.Add(this.wyrownajOsobeComboBox);
      this.groupBox3.Controls.Add(this.label2);
      this.groupBox3.Location = new System.Drawing.Point(8, 3);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(576, 68);
      this.groupBox3.TabIndex = 20;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Osoby";
      // 
      // kreskujPrzyWstawieniuCheckBox
      // 
      this.kreskujPrzyWstawieniuCheckBox.Location = new System.Drawing.Point(376, 38);
      this.kreskujPrzyWstawieniuCheckBox.Name = "kreskujPrzyWstawieniuCheckBox";
      this.kreskujPrzyWstawieniuCheckBox.Size = new System.Drawing.Size(144, 24);
      this.kreskujPrzyWstawieniuCheckBox.TabIndex = 17;
      this.kreskujPrzyWstawieniuCheckBox.Text = "Kreskuj przy wstawieniu";
      // 
      // kolOsobWgWstawianiaChB
      // 
      this.kolOsobWgWstawianiaChB.Location = new System.Drawing.Point(225, 43);
      this.kolOsobWgWstawianiaChB.Name = "kolOsobWgWstawianiaChB";
      this.kolOsobWgWstawianiaChB.Size = new System.Drawing.Size(153, 18);
      this.kolOsobWgWstawianiaChB.TabIndex = 18;
      this.kolOsobWgWstawianiaChB.Text = "Kolejność wg. wstawiania";
      // 
      // usuwajTekstOsobyCheckBox
      // 
      this.usuwajTekstOsobyCheckBox.Location = new System.Drawing.Point(176, 16);
      this.usuwajTekstOsobyCheckBox.Name = "usuwajTekstOsobyCheckBox";
      this.usuwajTekstOsobyCheckBox.Size = new System.Drawing.Size(192, 24);
      this.usuwajTekstOsobyCheckBox.TabIndex = 16;
      this.usuwajTekstOsobyCheckBox.Text = "Usuwaj tekst wewnątrz zakładek";
      // 
      // opisWNowejLiniiCheckBox
      // 
      this.opisWNowejLiniiCheckBox.Location = new System.Drawing.Point(376, 16);
      this.opisWNowejLiniiCheckBox.Name = "opisWNowejLiniiCheckBox";
      this.opisWNowejLiniiCheckBox.Size = new System.Drawing.Size(120, 24);
      this.opisWNowejLiniiCheckBox.TabIndex = 15;
      this.opisWNowejLiniiCheckBox.Text = "Opis w nowej linii";
      // 
      // nazwiskoPierwszeCheckBox
      // 
      this.nazwiskoPierwszeCheckBox.Location = new System.Drawing.Point(16, 16);
      this.nazwiskoPierwszeCheckBox.Name = "nazwiskoPierwszeCheckBox";
      this.nazwiskoPierwszeCheckBox.Size = new System.Drawing.Size(144, 24);
      this.nazwiskoPierwszeCheckBox.TabIndex = 14;
      this.nazwiskoPierwszeCheckBox.Text = "Nazwisko jako pierwsze";
      // 
      // wyrownajOsobeComboBox
      // 
      this.wyrownajOsobeComboBox.DisplayMember = "AlignText";
      this.wyrownajOsobeComboBox.ItemHeight = 13;
      this.wyrownajOsobeComboBox.Location = new System.Drawing.Point(107, 41);
      this.wyrownajOsobeComboBox.Name = "wyrownajOsobeComboBox";
      this.wyrownajOsobeComboBox.Size = new System.Drawing.Size(112, 21);
      this.wyrownajOsobeComboBox.TabIndex = 13;
      this.wyrownajOsobeComboBox.ValueMember = "AlignValue";
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label2.Location = new System.Drawing.Point(13, 43);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(88, 16);
      this.label2.TabIndex = 12;
      this.label2.Text = "Wyrównaj osobę";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.kolParWGWstawiania);
      this.groupBox2.Controls.Add(this.label1);
      this.groupBox2.Controls.Add(this.usuwajTekstParagrafuCheckBox);
      this.groupBox2.Controls.Add(this.wyrownajParagrafComboBox);
      this.groupBox2.Location = new System.Drawing.Point(8, 77);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(576, 37);
      this.groupBox2.TabIndex = 19;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Paragrafy";
      // 
      // kolParWGWstawiania
      // 
      this.kolParWGWstawiania.Location = new System.Drawing.Point(376, 15);
      this.kolParWGWstawiania.Name = "kolParWGWstawiania";
      this.kolParWGWstawiania.Size = new System.Drawing.Size(160, 18);
      this.kolParWGWstawiania.TabIndex = 7;
      this.kolParWGWstawiania.Text = "Kolejność wg. wstawiania";
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label1.Location = new System.Drawing.Point(8, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(104, 16);
      this.label1.TabIndex = 1;
      this.label1.Text = "Wyrównaj paragraf";
      // 
      // usuwajTekstParagrafuCheckBox
      // 
      this.usuwajTekstParagrafuCheckBox.Location = new System.Drawing.Point(238, 16);
      this.usuwajTekstParagrafuCheckBox.Name = "usuwajTekstParagrafuCheckBox";
      this.usuwajTekstParagrafuCheckBox.Size = new System.Drawing.Size(140, 16);
      this.usuwajTekstParagrafuCheckBox.TabIndex = 2;
      this.usuwajTekstParagrafuCheckBox.Text = "Usuwaj tekst paragrafu";
      // 
      // wyrownajParagrafComboBox
      // 
      this.wyrownajParagrafComboBox.DisplayMember = "AlignText";
      this.wyrownajParagrafComboBox.ItemHeight = 13;
      this.wyrownajParagrafComboBox.Location = new System.Drawing.Point(120, 13);
      this.wyrownajParagrafComboBox.Name = "wyrownajParagrafComboBox";
      this.wyrownajParagrafComboBox.Size = new System.Drawing.Size(112, 21);
      this.wyrownajParagrafComboBox.TabIndex = 1;
      this.wyrownajParagrafComboBox.ValueMember = "AlignValue";
      // 
      // tabPage7
      // 
      this.tabPage7.Controls.Add(this.LoadIniZDBBT);
      this.tabPage7.Location = new System.Drawing.Point(4, 22);
      this.tabPage7.Name = "tabPage7";
      this.tabPage7.Size = new System.Drawing.Size(592, 267);
      this.tabPage7.TabIndex = 8;
      this.tabPage7.Text = "Plik ustawień w bazie";
      // 
      // LoadIniZDBBT
      // 
      this.LoadIniZDBBT.Location = new System.Drawing.Point(3, 3);
      this.LoadIniZDBBT.Name = "LoadIniZDBBT";
      this.LoadIniZDBBT.Size = new System.Drawing.Size(583, 23);
      this.LoadIniZDBBT.TabIndex = 0;
      this.LoadIniZDBBT.Text = "Odśwież ustawienia z repertorium";
      this.LoadIniZDBBT.UseVisualStyleBackColor = true;
      this.LoadIniZDBBT.Click += new System.EventHandler(this.LoadIniZDBBT_Click);
      // 
      // oplatyTabPage
      // 
      this.oplatyTabPage.Controls.Add(this.oplatyListView);
      this.oplatyTabPage.Location = new System.Drawing.Point(4, 22);
      this.oplatyTabPage.Name = "oplatyTabPage";
      this.oplatyTabPage.Size = new System.Drawing.Size(592, 267);
      this.oplatyTabPage.TabIndex = 3;
      this.oplatyTabPage.Text = "Teksty opłat";
      // 
      // oplatyListView
      // 
      this.oplatyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lpOplatyColumnHeader,
            this.typOplatyColumnHeader,
            this.tekstColumnHeader});
      this.oplatyListView.FullRowSelect = true;
      this.oplatyListView.GridLines = true;
      this.oplatyListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      listViewItem1.StateImageIndex = 0;
      listViewItem2.StateImageIndex = 0;
      listViewItem3.StateImageIndex = 0;
      listViewItem4.StateImageIndex = 0;
      listViewItem5.StateImageIndex = 0;
      listViewItem6.StateImageIndex = 0;
      listViewItem7.StateImageIndex = 0;
      this.oplatyListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7});
      this.oplatyListView.Location = new System.Drawing.Point(3, 3);
      this.oplatyListView.MultiSelect = false;
      this.oplatyListView.Name = "oplatyListView";
      this.oplatyListView.Size = new System.Drawing.Size(584, 261);
      this.oplatyListView.TabIndex = 2;
      this.oplatyListView.UseCompatibleStateImageBehavior = false;
      this.oplatyListView.View = System.Windows.Forms.View.Details;
      this.oplatyListView.ItemActivate += new System.EventHandler(this.oplatyListView_ItemActivate);
      // 
      // lpOplatyColumnHeader
      // 
      this.lpOplatyColumnHeader.Text = "Lp";
      this.lpOplatyColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.lpOplatyColumnHeader.Width = 25;
      // 
      // typOplatyColumnHeader
      // 
      this.typOplatyColumnHeader.Text = "Typ Opłaty";
      this.typOplatyColumnHeader.Width = 111;
      // 
      // tekstColumnHeader
      // 
      this.tekstColumnHeader.Text = "Tekst opłaty";
      this.tekstColumnHeader.Width = 439;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.oplatyTabPage);
      this.tabControl1.Controls.Add(this.tabPage7);
      this.tabControl1.Controls.Add(this.zaokragleniaTabPage);
      this.tabControl1.Controls.Add(this.skrotyTabPage);
      this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.tabControl1.ItemSize = new System.Drawing.Size(57, 18);
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(600, 328);
      this.tabControl1.TabIndex = 0;
      // 
      // zaokragleniaTabPage
      // 
      this.zaokragleniaTabPage.Controls.Add(this.label13);
      this.zaokragleniaTabPage.Controls.Add(this.label12);
      this.zaokragleniaTabPage.Controls.Add(this.cbPodatekVat);
      this.zaokragleniaTabPage.Controls.Add(this.cbODKW);
      this.zaokragleniaTabPage.Controls.Add(this.cbOplataSadowa);
      this.zaokragleniaTabPage.Controls.Add(this.cbOplataSkarbowa);
      this.zaokragleniaTabPage.Controls.Add(this.cbPodatekDarowizny);
      this.zaokragleniaTabPage.Controls.Add(this.cbPCC);
      this.zaokragleniaTabPage.Controls.Add(this.cbOplataNotarialna);
      this.zaokragleniaTabPage.Controls.Add(this.cbPPodatekVat);
      this.zaokragleniaTabPage.Controls.Add(this.cbPODKW);
      this.zaokragleniaTabPage.Controls.Add(this.cbPOplataSadowa);
      this.zaokragleniaTabPage.Controls.Add(this.cbPOplataSkarbowa);
      this.zaokragleniaTabPage.Controls.Add(this.cbPPodatekDarowizny);
      this.zaokragleniaTabPage.Controls.Add(this.cbPPCC);
      this.zaokragleniaTabPage.Controls.Add(this.cbPOplataNotarialna);
      this.zaokragleniaTabPage.Controls.Add(this.label11);
      this.zaokragleniaTabPage.Controls.Add(this.label10);
      this.zaokragleniaTabPage.Controls.Add(this.label9);
      this.zaokragleniaTabPage.Controls.Add(this.label8);
      this.zaokragleniaTabPage.Controls.Add(this.label7);
      this.zaokragleniaTabPage.Controls.Add(this.label6);
      this.zaokragleniaTabPage.Controls.Add(this.label4);
      this.zaokragleniaTabPage.Location = new System.Drawing.Point(4, 22);
      this.zaokragleniaTabPage.Name = "zaokragleniaTabPage";
      this.zaokragleniaTabPage.Size = new System.Drawing.Size(592, 267);
      this.zaokragleniaTabPage.TabIndex = 9;
      this.zaokragleniaTabPage.Text = "Zaokrąglenia";
      // 
      // label13
      // 
      this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label13.Location = new System.Drawing.Point(384, 8);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(192, 16);
      this.label13.TabIndex = 22;
      this.label13.Text = "Zaokrąglanie kwoty, podatku";
      // 
      // label12
      // 
      this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label12.Location = new System.Drawing.Point(184, 8);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(192, 16);
      this.label12.TabIndex = 21;
      this.label12.Text = "Zaokrąglanie podstawy do obliczeń";
      // 
      // cbPodatekVat
      // 
      this.cbPodatekVat.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbPodatekVat.Location = new System.Drawing.Point(384, 176);
      this.cbPodatekVat.Name = "cbPodatekVat";
      this.cbPodatekVat.Size = new System.Drawing.Size(184, 21);
      this.cbPodatekVat.TabIndex = 20;
      // 
      // cbODKW
      // 
      this.cbODKW.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbODKW.Location = new System.Drawing.Point(384, 152);
      this.cbODKW.Name = "cbODKW";
      this.cbODKW.Size = new System.Drawing.Size(184, 21);
      this.cbODKW.TabIndex = 19;
      // 
      // cbOplataSadowa
      // 
      this.cbOplataSadowa.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbOplataSadowa.Location = new System.Drawing.Point(384, 128);
      this.cbOplataSadowa.Name = "cbOplataSadowa";
      this.cbOplataSadowa.Size = new System.Drawing.Size(184, 21);
      this.cbOplataSadowa.TabIndex = 18;
      // 
      // cbOplataSkarbowa
      // 
      this.cbOplataSkarbowa.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbOplataSkarbowa.Location = new System.Drawing.Point(384, 104);
      this.cbOplataSkarbowa.Name = "cbOplataSkarbowa";
      this.cbOplataSkarbowa.Size = new System.Drawing.Size(184, 21);
      this.cbOplataSkarbowa.TabIndex = 17;
      // 
      // cbPodatekDarowizny
      // 
      this.cbPodatekDarowizny.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbPodatekDarowizny.Location = new System.Drawing.Point(384, 80);
      this.cbPodatekDarowizny.Name = "cbPodatekDarowizny";
      this.cbPodatekDarowizny.Size = new System.Drawing.Size(184, 21);
      this.cbPodatekDarowizny.TabIndex = 16;
      // 
      // cbPCC
      // 
      this.cbPCC.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbPCC.Location = new System.Drawing.Point(384, 56);
      this.cbPCC.Name = "cbPCC";
      this.cbPCC.Size = new System.Drawing.Size(184, 21);
      this.cbPCC.TabIndex = 15;
      // 
      // cbOplataNotarialna
      // 
      this.cbOplataNotarialna.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbOplataNotarialna.Location = new System.Drawing.Point(384, 32);
      this.cbOplataNotarialna.Name = "cbOplataNotarialna";
      this.cbOplataNotarialna.Size = new System.Drawing.Size(184, 21);
      this.cbOplataNotarialna.TabIndex = 14;
      // 
      // cbPPodatekVat
      // 
      this.cbPPodatekVat.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbPPodatekVat.Location = new System.Drawing.Point(184, 176);
      this.cbPPodatekVat.Name = "cbPPodatekVat";
      this.cbPPodatekVat.Size = new System.Drawing.Size(184, 21);
      this.cbPPodatekVat.TabIndex = 13;
      // 
      // cbPODKW
      // 
      this.cbPODKW.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbPODKW.Location = new System.Drawing.Point(184, 152);
      this.cbPODKW.Name = "cbPODKW";
      this.cbPODKW.Size = new System.Drawing.Size(184, 21);
      this.cbPODKW.TabIndex = 12;
      // 
      // cbPOplataSadowa
      // 
      this.cbPOplataSadowa.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbPOplataSadowa.Location = new System.Drawing.Point(184, 128);
      this.cbPOplataSadowa.Name = "cbPOplataSadowa";
      this.cbPOplataSadowa.Size = new System.Drawing.Size(184, 21);
      this.cbPOplataSadowa.TabIndex = 11;
      // 
      // cbPOplataSkarbowa
      // 
      this.cbPOplataSkarbowa.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbPOplataSkarbowa.Location = new System.Drawing.Point(184, 104);
      this.cbPOplataSkarbowa.Name = "cbPOplataSkarbowa";
      this.cbPOplataSkarbowa.Size = new System.Drawing.Size(184, 21);
      this.cbPOplataSkarbowa.TabIndex = 10;
      // 
      // cbPPodatekDarowizny
      // 
      this.cbPPodatekDarowizny.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbPPodatekDarowizny.Location = new System.Drawing.Point(184, 80);
      this.cbPPodatekDarowizny.Name = "cbPPodatekDarowizny";
      this.cbPPodatekDarowizny.Size = new System.Drawing.Size(184, 21);
      this.cbPPodatekDarowizny.TabIndex = 9;
      // 
      // cbPPCC
      // 
      this.cbPPCC.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbPPCC.Location = new System.Drawing.Point(184, 56);
      this.cbPPCC.Name = "cbPPCC";
      this.cbPPCC.Size = new System.Drawing.Size(184, 21);
      this.cbPPCC.TabIndex = 8;
      // 
      // cbPOplataNotarialna
      // 
      this.cbPOplataNotarialna.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cbPOplataNotarialna.Items.AddRange(new object[] {
            "brak",
            "1 zł w górę",
            "1 zł w dół",
            "1 zł 0,50 g w gurę poniżej w dół",
            "10 gr w górę",
            "10 gr w dół",
            "10 gr 5 gr w gurę poniżej w dół",
            "1 gr w górę",
            "1 gr w dół",
            "1 gr 0,5 gr w gurę poniżej w dół",
            "0,1 gr w górę",
            "0,1 gr w dół",
            "0,1 gr 0,05 gr w gurę poniżej w dół"});
      this.cbPOplataNotarialna.Location = new System.Drawing.Point(184, 32);
      this.cbPOplataNotarialna.Name = "cbPOplataNotarialna";
      this.cbPOplataNotarialna.Size = new System.Drawing.Size(184, 21);
      this.cbPOplataNotarialna.TabIndex = 7;
      // 
      // label11
      // 
      this.label11.Location = new System.Drawing.Point(16, 184);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(136, 16);
      this.label11.TabIndex = 6;
      this.label11.Text = "Podatek VAT";
      // 
      // label10
      // 
      this.label10.Location = new System.Drawing.Point(16, 160);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(136, 16);
      this.label10.TabIndex = 5;
      this.label10.Text = "Opłata za założenie księgi wieczystej";
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(16, 136);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(136, 16);
      this.label9.TabIndex = 4;
      this.label9.Text = "Opłata sądowa";
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(16, 112);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(136, 16);
      this.label8.TabIndex = 3;
      this.label8.Text = "Opłata skarbowa";
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(16, 88);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(136, 16);
      this.label7.TabIndex = 2;
      this.label7.Text = "Podatek od darowizny";
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(16, 64);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(136, 16);
      this.label6.TabIndex = 1;
      this.label6.Text = "Podatek od czynnosci";
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(16, 40);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(136, 16);
      this.label4.TabIndex = 0;
      this.label4.Text = "Opłata notarialna";
      // 
      // skrotyTabPage
      // 
      this.skrotyTabPage.Controls.Add(this.klawiszeGroupBox);
      this.skrotyTabPage.Controls.Add(this.funcToKeyTreeView);
      this.skrotyTabPage.Location = new System.Drawing.Point(4, 22);
      this.skrotyTabPage.Name = "skrotyTabPage";
      this.skrotyTabPage.Padding = new System.Windows.Forms.Padding(3);
      this.skrotyTabPage.Size = new System.Drawing.Size(592, 267);
      this.skrotyTabPage.TabIndex = 10;
      this.skrotyTabPage.Text = "Skróty klawiszowe (test)";
      // 
      // klawiszeGroupBox
      // 
      this.klawiszeGroupBox.Controls.Add(this.deleteKeyBT);
      this.klawiszeGroupBox.Controls.Add(this.setKeyBT);
      this.klawiszeGroupBox.Controls.Add(this.keyOKLabel);
      this.klawiszeGroupBox.Controls.Add(this.defaultKeyBT);
      this.klawiszeGroupBox.Controls.Add(this.keyTB);
      this.klawiszeGroupBox.Controls.Add(this.label5);
      this.klawiszeGroupBox.Location = new System.Drawing.Point(242, 6);
      this.klawiszeGroupBox.Name = "klawiszeGroupBox";
      this.klawiszeGroupBox.Size = new System.Drawing.Size(189, 86);
      this.klawiszeGroupBox.TabIndex = 1;
      this.klawiszeGroupBox.TabStop = false;
      this.klawiszeGroupBox.Text = "Klawisze";
      // 
      // deleteKeyBT
      // 
      this.deleteKeyBT.Location = new System.Drawing.Point(107, 34);
      this.deleteKeyBT.Name = "deleteKeyBT";
      this.deleteKeyBT.Size = new System.Drawing.Size(75, 23);
      this.deleteKeyBT.TabIndex = 6;
      this.deleteKeyBT.Text = "Usuń";
      this.deleteKeyBT.UseVisualStyleBackColor = true;
      this.deleteKeyBT.Click += new System.EventHandler(this.deleteKeyBT_Click);
      // 
      // setKeyBT
      // 
      this.setKeyBT.Location = new System.Drawing.Point(107, 10);
      this.setKeyBT.Name = "setKeyBT";
      this.setKeyBT.Size = new System.Drawing.Size(75, 23);
      this.setKeyBT.TabIndex = 5;
      this.setKeyBT.Text = "Przypisz";
      this.setKeyBT.UseVisualStyleBackColor = true;
      this.setKeyBT.Click += new System.EventHandler(this.setKeyBT_Click);
      // 
      // keyOKLabel
      // 
      this.keyOKLabel.AutoSize = true;
      this.keyOKLabel.Location = new System.Drawing.Point(6, 39);
      this.keyOKLabel.Name = "keyOKLabel";
      this.keyOKLabel.Size = new System.Drawing.Size(70, 13);
      this.keyOKLabel.TabIndex = 4;
      this.keyOKLabel.Text = "nieprzypisany";
      // 
      // defaultKeyBT
      // 
      this.defaultKeyBT.Location = new System.Drawing.Point(107, 58);
      this.defaultKeyBT.Name = "defaultKeyBT";
      this.defaultKeyBT.Size = new System.Drawing.Size(75, 23);
      this.defaultKeyBT.TabIndex = 3;
      this.defaultKeyBT.Text = "Domyślny";
      this.defaultKeyBT.UseVisualStyleBackColor = true;
      // 
      // keyTB
      // 
      this.keyTB.Location = new System.Drawing.Point(73, 13);
      this.keyTB.Name = "keyTB";
      this.keyTB.Size = new System.Drawing.Size(27, 20);
      this.keyTB.TabIndex = 2;
      this.keyTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.keyTB_KeyPress);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(6, 16);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(61, 13);
      this.label5.TabIndex = 0;
      this.label5.Text = "Lewy ALT+";
      // 
      // funcToKeyTreeView
      // 
      this.funcToKeyTreeView.Location = new System.Drawing.Point(8, 6);
      this.funcToKeyTreeView.Name = "funcToKeyTreeView";
      this.funcToKeyTreeView.Size = new System.Drawing.Size(228, 255);
      this.funcToKeyTreeView.TabIndex = 0;
      this.funcToKeyTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.funcToKeyTreeView_AfterSelect);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Stan";
      this.columnHeader1.Width = 35;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "Lp";
      this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.columnHeader2.Width = 25;
      // 
      // columnHeader3
      // 
      this.columnHeader3.Text = "Nazwa pola";
      this.columnHeader3.Width = 132;
      // 
      // columnHeader4
      // 
      this.columnHeader4.Text = "Słowa kluczowe";
      this.columnHeader4.Width = 385;
      // 
      // edycjaStawekBT
      // 
      this.edycjaStawekBT.Location = new System.Drawing.Point(202, 59);
      this.edycjaStawekBT.Name = "edycjaStawekBT";
      this.edycjaStawekBT.Size = new System.Drawing.Size(130, 23);
      this.edycjaStawekBT.TabIndex = 39;
      this.edycjaStawekBT.Text = "Edycja Stawek";
      this.edycjaStawekBT.UseVisualStyleBackColor = true;
      // 
      // stawkaVatDefCB
      // 
      this.stawkaVatDefCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.stawkaVatDefCB.FormattingEnabled = true;
      this.stawkaVatDefCB.Location = new System.Drawing.Point(107, 61);
      this.stawkaVatDefCB.Name = "stawkaVatDefCB";
      this.stawkaVatDefCB.Size = new System.Drawing.Size(89, 21);
      this.stawkaVatDefCB.TabIndex = 38;
      // 
      // label14
      // 
      this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label14.Location = new System.Drawing.Point(18, 64);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(83, 18);
      this.label14.TabIndex = 40;
      this.label14.Text = "Stawka VAT";
      // 
      // UstawieniaForm
      // 
      this.AcceptButton = this.zapStr;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
      this.ClientSize = new System.Drawing.Size(602, 355);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.zapStr);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "UstawieniaForm";
      this.Text = "Parametry";
      this.Load += new System.EventHandler(this.UstawieniaForm_Load);
      this.VisibleChanged += new System.EventHandler(this.UstawieniaForm_VisibleChanged);
      this.tabPage1.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.tabPage7.ResumeLayout(false);
      this.oplatyTabPage.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.zaokragleniaTabPage.ResumeLayout(false);
      this.skrotyTabPage.ResumeLayout(false);
      this.klawiszeGroupBox.ResumeLayout(false);
      this.klawiszeGroupBox.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Each branch goes through Connect.AKT3doc. If a call throws while LoadIni is setting Checked,
    /// LoadIni's empty catch absorbs it and every field after this one is left unloaded.
    /// </summary>
    private void zaznaczajGrupyCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      if (zaznaczajGrupyCheckBox.Checked)
      {
        // These handlers act on the open document as soon as the box is ticked. Setting Checked in
        // LoadIni raises them too, and loading does this whenever a stored value differs from the
        // current state.
        Connect.AKT3doc.Oplaty.PokolorojGrupy();
      }
      else
      {
        Connect.AKT3doc.Oplaty.WylaczKolorowanieGrup();
      }
    }

    /// <summary>
    /// Works like the group handler but for fee kinds. The two colourings are switched on and off
    /// independently.
    /// </summary>
    private void zaznaczajRodzajeCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      if (zaznaczajRodzajeCheckBox.Checked)
      {
        Connect.AKT3doc.Oplaty.PokolorujRodzaje();
      }
      else
      {
        Connect.AKT3doc.Oplaty.WylaczKolorowanieRodzajow();
      }
    }

    private void oplatyListView_ItemActivate(object sender, System.EventArgs e)
    {
      PobieranieTekstuForm dialog = new PobieranieTekstuForm();
      // MultiSelect is false, so activation implies exactly one selected item. Column 2 holds the
      // fee text, and the edited value is written back in place.
      string tekst = oplatyListView.SelectedItems[0].SubItems[2].Text;
      // Whatever value EdytujTekst leaves in tekst is written back to the row. It reaches the
      // configuration only when SaveIni copies column 2 of each row.
      dialog.EdytujTekst(ref tekst);
      oplatyListView.SelectedItems[0].SubItems[2].Text = tekst;
    }

    /// <summary>
    /// LoadIni has to run after the tree is built, because it attaches stored key bindings to
    /// leaves found by Name. If called earlier, Nodes.Find would return nothing and no stored
    /// binding would be shown or kept.
    /// </summary>
    private void UstawieniaForm_Load(object sender, System.EventArgs e)
    {
      EdytorConfiguration.ReadConfiguration();
      // The alignment lists become DataSource here, so the SelectedValue assignments in loadAlign,
      // which run from the constructor before this binding, act on combos that have no items yet.
      wyrownajParagrafComboBox.DataSource = mAlignOptions;
      wyrownajOsobeComboBox.DataSource = mAlignOptions2;

      #region Wszystkie Napisy
      AKT3KBUtils fenletec = new AKT3KBUtils();
      // GetMethods with no arguments returns public instance and static methods, inherited ones
      // included. A macro method that is not public never becomes a leaf.
      System.Reflection.MethodInfo[] methods = fenletec.GetType().GetMethods();

      // The tree is rebuilt on every Load, so the seven group nodes always appear in this fixed
      // order.
      funcToKeyTreeView.Nodes.Clear();
      // These texts are display labels only. A leaf's group is decided by the attribute's Grupa
      // value in the switch below, not by these names.
      TreeNode trData = new TreeNode("Data");
      TreeNode trOplata = new TreeNode("Opłata");
      TreeNode trOsoba = new TreeNode("Osoba");
      TreeNode trParagraf = new TreeNode("Paragraf");
      TreeNode trText = new TreeNode("Text");
      TreeNode trTytul = new TreeNode("Tytuł");
      TreeNode trInne = new TreeNode("Inne");
      funcToKeyTreeView.Nodes.Add(trData);
      funcToKeyTreeView.Nodes.Add(trOplata);
      funcToKeyTreeView.Nodes.Add(trOsoba);
      funcToKeyTreeView.Nodes.Add(trParagraf);
      funcToKeyTreeView.Nodes.Add(trText);
      funcToKeyTreeView.Nodes.Add(trTytul);
      funcToKeyTreeView.Nodes.Add(trInne);
      // Each public method of AKT3KBUtils that carries a VBMacroAttribute becomes one leaf. Its
      // Name is the method name and its Tag is a KeyAndCommand with an empty key. A Grupa value
      // not listed in the switch adds no node.
      foreach (System.Reflection.MethodInfo method in methods)
      {
        Object[] attrs = method.GetCustomAttributes(typeof(VBMacroAttribute), false);
        if (attrs.Length > 0)
        {
          TreeNode tn = new TreeNode();
          // Nodes.Find searches by Name, so LoadIni re-tags a leaf only when a stored binding's
          // VBCommand equals this method name exactly.
          tn.Name = method.Name;
          // Only the first VBMacroAttribute on the method is read. Its FriendlyName becomes the
          // visible node text and is also passed as the third KeyAndCommand argument.
          tn.Text = ((VBMacroAttribute)attrs[0]).FriendlyName;
          FENLETEC.Classes.Configuration.Edytor.KeyAndCommand kac = new KeyAndCommand(tn.Name, "", tn.Text);
          tn.Tag = kac;
          switch (((VBMacroAttribute)attrs[0]).Grupa)
          {
            case GrupaEn.Data:
              trData.Nodes.Add(tn);
              break;
            case GrupaEn.Oplata:
              trOplata.Nodes.Add(tn);
              break;
            case GrupaEn.Osoba:
              trOsoba.Nodes.Add(tn);
              break;
            case GrupaEn.Paragraf:
              trParagraf.Nodes.Add(tn);
              break;
            case GrupaEn.Tekst:
              trText.Nodes.Add(tn);
              break;
            case GrupaEn.Tytul:
              trTytul.Nodes.Add(tn);
              break;
            case GrupaEn.Inne:
              trInne.Nodes.Add(tn);
              break;
          }
        }
      }
      #endregion

      // The tax-rate list is loaded only when a connection check succeeds. Otherwise
      // stawkaVatDefCB stays empty and zapStr_Click does not change the stored rate.
      if (BD.CheckConnection(EdytorConfiguration.Edytor.Ip, EdytorConfiguration.Edytor.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo))
      {
        // A new BD object is assigned to the static BD.SBD on every Load in which the connection
        // check passes.
        BD.SBD = new BD(EdytorConfiguration.Edytor.Ip, EdytorConfiguration.Edytor.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);
        PodatekStawkiDBLista podStawki = new PodatekStawkiDBLista();
        podStawki.Read(0, 100, true);
        List<PodatekStawkiDane> stawki = new List<PodatekStawkiDane>();
        // Only the Dane payload of each row goes into the bound list, so every combo item is a
        // PodatekStawkiDane. zapStr_Click and LoadIni rely on that when they cast Items and
        // SelectedItem.
        foreach(PodatekStawkiDaneDB ddb in podStawki)
        {
          stawki.Add(ddb.Dane);
        }
        // DataSource is cleared before ValueMember and DisplayMember are set. Setting them while
        // the old source is still bound can make the combo rebind against that old list.
        stawkaVatDefCB.DataSource = null;
        stawkaVatDefCB.ValueMember = "IdStawki";
        stawkaVatDefCB.DisplayMember = "Nazwa";
        stawkaVatDefCB.DataSource = stawki;
        // A stored id below zero, or an empty list, leaves the combo at its default selection
        // after binding.
        if (EdytorConfiguration.Edytor.IdStawkiPodatku > -1 && stawkaVatDefCB.DataSource != null && ((List<PodatekStawkiDane>)stawkaVatDefCB.DataSource).Count > 0)
        {
          List<PodatekStawkiDane> podDane =  (List<PodatekStawkiDane>)stawkaVatDefCB.DataSource;
          for (int i = 0; i < podDane.Count; i++)
          {
            if(EdytorConfiguration.Edytor.IdStawkiPodatku == podDane[i].IdStawki)
            {
              // Example: with bound ids [3, 5, 8] and a stored id of 5, the loop stops at i = 1
              // and selects the second row.
              stawkaVatDefCB.SelectedIndex = i;
              break;
            }
          }
        }
      }
      // LoadIni runs after the rate list is bound, so its loop over stawkaVatDefCB.Items can find
      // the stored id.
      LoadIni();
    }

    /// <summary>
    /// zapStr is the AcceptButton, so pressing Enter also runs this handler. Its DialogResult is
    /// OK, which lets a modal caller see that saving was chosen. KropkiWTys and the two rate fields
    /// are set only here, not in SaveIni, so a SaveIni(false) call from elsewhere leaves them
    /// unchanged.
    /// </summary>
    private void zapStr_Click(object sender, System.EventArgs e)
    {
      // SelectedValue is an AlignValue (1 = do lewej, 2 = do prawej, 3 = do srodka). If nothing is
      // selected, Convert.ToInt32 of null yields 0.
      EdytorConfiguration.Edytor.StringAligin = Convert.ToInt32(wyrownajOsobeComboBox.SelectedValue);
      EdytorConfiguration.Edytor.Paraligin  = Convert.ToInt32(wyrownajParagrafComboBox.SelectedValue);
      EdytorConfiguration.Edytor.SurnameBf = nazwiskoPierwszeCheckBox.Checked;
      EdytorConfiguration.Edytor.KropkiWTys = kropkiWTysChBox.Checked;
      EdytorConfiguration.Edytor.AddCurr = dodajZlCheckBox.Checked;
      EdytorConfiguration.Edytor.DescBelow = opisWNowejLiniiCheckBox.Checked;
      EdytorConfiguration.Edytor.DateAfter = dataNaPoczatkuCheckBox.Checked;
      EdytorConfiguration.Edytor.NumberAfter = liczbaNaPoczatkuCheckBox.Checked;
      EdytorConfiguration.Edytor.DelPartText = usuwajTekstParagrafuCheckBox.Checked;
      EdytorConfiguration.Edytor.DelosText = usuwajTekstOsobyCheckBox.Checked;
      EdytorConfiguration.Edytor.LinePerson = kreskujPrzyWstawieniuCheckBox.Checked;
      // The rate id and rate are overwritten only when a row is selected; otherwise the previously
      // stored values are kept.
      if (stawkaVatDefCB.SelectedIndex > -1)
      {
        EdytorConfiguration.Edytor.IdStawkiPodatku = ((PodatekStawkiDane)stawkaVatDefCB.SelectedItem).IdStawki;
        EdytorConfiguration.Edytor.StawkaPodatkuVat = ((PodatekStawkiDane)stawkaVatDefCB.SelectedItem).Stawka;
      }
      // SaveIni(false) copies all controls into the configuration, writes it, then closes the
      // form.
      SaveIni(false);
    }

    private void UstawieniaForm_VisibleChanged(object sender, System.EventArgs e)
    {
    }

    private void button3_Click(object sender, System.EventArgs e)
    {
      string[] cus = Microsoft.Win32.Registry.CurrentUser.GetSubKeyNames();
      Microsoft.Win32.RegistryKey subkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft");

      int licznik = 0;
      cus = subkey.GetSubKeyNames();

      foreach (string subkeyName in cus)
      {
        System.Windows.Forms.MessageBox.Show(subkeyName, "UWAGA");
        licznik++;
        // licznik is incremented after each message box, so the loop returns after showing the
        // eleventh subkey name.
        if (licznik > 10)
          return;
      }

      return;
    }

    /// <summary>
    /// Zmienna przechowująca wszystkie możliwe ustawienia wyrówwnuj do
    /// </summary>
    public class AlignOptionObject
    {
      /// <summary>
      /// Tworzy instancje AlignOptionObject z dwoma parametrami
      /// </summary>
      /// <param name="alText">Tekst obiekty wyrównaj do do wywietlania w combo</param>
      /// <param name="alVal">Wartość jaka zostanie wstawiona pod zmiennn mAlignOption</param>
      public AlignOptionObject(string alText,int alVal)
      {
        // AlignText and AlignValue are the DisplayMember and ValueMember names used by
        // wyrownajParagrafComboBox and wyrownajOsobeComboBox, so renaming these properties breaks the
        // binding.
        mAlignText = alText;
        mAlignVal = alVal;
      }
      /// <summary>
      /// Warotość jaka zostanie wstawiona pod zmiennn mAlignOption
      /// </summary>
      public int mAlignVal;
      /// <summary>
      /// Tekst obiekty wyrównaj do do wywietlania w combo
      /// </summary>
      public string mAlignText;
      /// <summary>
      /// Zwraca wartosc z zmiennej mAlignText
      /// </summary>
      public string AlignText
      {
        get { return mAlignText; }
      }
      /// <summary>
      /// Zwraca wartosc z zmiennej mAlignVal
      /// </summary>
      public int AlignValue
      {
        // This is what the alignment combos report as SelectedValue, so LoadIni and SaveIni
        // exchange these integers from 1 to 3 with the configuration.
        get { return mAlignVal; }
      }
    } // END AlignOptionObject

    private void LoadIniZDBBT_Click(object sender, EventArgs e)
    {
      // MAX over an empty table gives NULL, an empty string here, read as 0: no settings.
      int id_Ust_Ini;
      int.TryParse(DataBaseEx.QueryDs("SELECT MAX(id_ust_ini) FROM `ustawienia_ini`").Tables[0].Rows[0][0].ToString(), out id_Ust_Ini);
      if (id_Ust_Ini > 0)
      {
        UstawieniaIni uIni = new UstawieniaIni(id_Ust_Ini);
        // The newest stored settings overwrite rep.ini in the repertory save path. The
        // configuration is then reread from that file.
        uIni.ZapiszNaDysku(RepertoriumConfiguration.SavePath + @"\rep.ini");

        // Only RepertoriumConfiguration is reloaded. This handler refreshes neither
        // EdytorConfiguration nor the controls on this form.
        RepertoriumConfiguration.Load();
        MessageBox.Show("Ustawienia zostały wczytane !!!", "UWAGA !!!");
      }
      else
      {
        MessageBox.Show("Brak jest jakichkolwiek ustawień w bazie !!!", "UWAGA !!!");
      }
    }
    private void funcToKeyTreeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      keyTB.Text = "";
      // Group nodes have no Tag, so selecting one clears keyTB and leaves keyOKLabel showing its
      // previous text.
      if (e.Node.Tag is KeyAndCommand)
      {
        KeyAndCommand kac = (KeyAndCommand)e.Node.Tag;
        bool jest = false;
        // This finds the first Word key binding whose Command contains the macro name as a
        // substring. A macro whose name contains another macro's name can therefore report that
        // other macro's binding.
        foreach (Microsoft.Office.Interop.Word.KeyBinding key in Connect.mWordApp.KeyBindings)
        {
          if (key.Command.IndexOf(kac.VBCommand) > -1)
          {
            // KeyString is Word's own text for the key combination, so the label here can read
            // differently from the "ALT+" text that setKeyBT_Click writes.
            keyOKLabel.Text = "Przypisano " + key.KeyString;
            jest = true;
            break;
          }
        }
        if (!jest)
        {
          keyOKLabel.Text = "Nie przypisano";
        }
      }
    }
    /// <summary>
    /// Example: typing 'a' becomes "A" after ToUpper, matches row 10, and keyTB shows "A". Because
    /// every key press is marked handled, Backspace cannot clear the box; selecting another tree
    /// node clears it through AfterSelect.
    /// </summary>
    private void keyTB_KeyPress(object sender, KeyPressEventArgs e)
    {
      string keyChar = e.KeyChar.ToString().ToUpper();
      // keysToBind is [46,2], so Length is 92 and Length / 2 gives the 46 rows; the loop compares
      // the typed character with the second column of each row. Any character not in that column
      // leaves keyTB unchanged, and Handled = true stops the raw keystroke from reaching the box.
      for (int j = 0; j < keysToBind.Length / 2; j++)
      {
        if (keysToBind[j, 1] == keyChar)
        {
          // The text is replaced rather than appended, so a new valid key overwrites the previous
          // one.
          keyTB.Text = keyChar;
        }
      }
      e.Handled = true;
    }
    /// <summary>
    /// When a group node is selected, its Tag is null, so kac is null and the kac.Key assignment
    /// below throws. The catch turns that into the message box, and no binding is made.
    /// </summary>
    private void setKeyBT_Click(object sender, EventArgs e)
    {
      try
      {
        if (funcToKeyTreeView.SelectedNode != null)
        {
          KeyAndCommand kac = (KeyAndCommand)funcToKeyTreeView.SelectedNode.Tag;
          string keyString = keyTB.Text;
          if (keyString != "")
          {
            // The search stops at the first row whose second column equals keyString. Because each
            // symbol appears in only one row, at most one Word key can match.
            for (int i = 0; i < keysToBind.Length / 2; i++)
            {
              if (keysToBind[i, 1] == keyString)
              {
                // kac.Key is set before the Word call, so the leaf's KeyAndCommand keeps the new
                // key name even if setKeyToVBMacro later throws.
                kac.Key = keysToBind[i, 0];
                // The first column holds WdKey member names, for example row 10 pairs "wdKeyA"
                // with "A". Enum.Parse turns that name into the enum value, so a name that is not
                // a WdKey member throws here.
                Word.WdKey klawisz = (Word.WdKey)Enum.Parse(typeof(Word.WdKey), kac.Key);
                // The macro is bound as ALT plus the parsed key. The label only changes when this
                // call returns without an exception.
                Skroty.setKeyToVBMacro(kac.VBCommand, Microsoft.Office.Interop.Word.WdKey.wdKeyAlt, klawisz);
                keyOKLabel.Text = "Przypisano ALT+" + keyString;
                break;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // The exception is not rethrown. Its message is shown after a blank line, and keyOKLabel
        // keeps its previous text.
        MessageBox.Show("Nie przypisano skrótu:\n\n" + ex.Message, "UWAGA");
      }
    }
    private void deleteKeyBT_Click(object sender, EventArgs e)
    {
      // Unlike setKeyBT_Click, this handler ignores keyTB. It clears whichever Word binding
      // matches the selected macro, whatever key that binding uses.
      if (funcToKeyTreeView.SelectedNode != null && funcToKeyTreeView.SelectedNode.Tag != null)
      {
        // The cast throws if the Tag is not a KeyAndCommand. With the nodes built in
        // UstawieniaForm_Load, only macro leaves carry a Tag, and group nodes stop at the null
        // check above.
        KeyAndCommand kac = (KeyAndCommand)funcToKeyTreeView.SelectedNode.Tag;
        foreach (Microsoft.Office.Interop.Word.KeyBinding key in Connect.mWordApp.KeyBindings)
        {
          if (key.Command.IndexOf(kac.VBCommand) > -1)
          {
            // Only the first matching binding is cleared; any further bindings for the same
            // command stay in place.
            key.Clear();
            kac.Key = "";
            keyOKLabel.Text = "Nie przypisano";
            break;
          }
        }
      }
    }

    #region std funcs
    /// <summary>
    /// Writes built-in fee texts into column 2 of the seven rows, using the same row indices as
    /// LoadIni. Nothing reaches the configuration until SaveIni copies the list back.
    /// </summary>
    private void SetDefaultOplaty()
    {
      oplatyListView.Items[0].SubItems[2].Text = "Za dokonanie czynności notarialnych na podstawie § 9 pkt 2 i § 12 rozporządzenia Ministra Sprawiedliwości z dnia 9.04.1991 r. w sprawie taksy notarialnej (Dz. U. nr 33, poz. 146 z późn. zm.) pobrano od aktu:";
      oplatyListView.Items[1].SubItems[2].Text = "Tytułem podatku VAT na podstawie  art. 18 ust. 1 ustawy z dnia 08.01.1993 r o podatku od towarów i usług oraz podatku akcyzowym  -  pobrano według stawki 22 %:";
      oplatyListView.Items[2].SubItems[2].Text = @"podatku od darowizny nie pobrano (I grupa podatkowa) art. 16 Ustawy o podatku od spadków i darowizn (Dz.U. Nr 45 z 1983r., poz. 207 z póź.zm.)";
      oplatyListView.Items[3].SubItems[2].Text = @"Tytułem podatku od czynności cywilnoprawnych - na podstawie art. 7. ust. 1 pkt. 8 ustawy z dnia  09.09.2000 r. o podatku od czynności cywilnoprawnych ( Dz. U.  nr 86. poz. 959) - pobrano:";
      // Items 4 and 6 take the fee-type name from column 1 of item 2, not a fee text.
      oplatyListView.Items[4].SubItems[2].Text = oplatyListView.Items[2].SubItems[1].Text;
      oplatyListView.Items[5].SubItems[2].Text = "na oryginale\r\n opłaty skarbowej nie pobrano załącznik do Ustawy o opłacie skarbowej z dnia 9 września 2000 roku (teks jednolity Dz. U. Nr 253 z 2004 roku poz. 2532\r\nna wypisach\r\nOpłaty    skarbowej    w    kwocie ...........................    zł  (art. 1 pkt.  1  ppkt.2 Ustawy o opłacie skarbowej z dnia 9 września 2000 roku - teks jednolity Dz. U. Nr 253 z 2004 roku poz. 2532) ";
      oplatyListView.Items[6].SubItems[2].Text = oplatyListView.Items[2].SubItems[1].Text;
    }
    private void loadAlign()
    {
      // loadAlign sets the form's baseline state before LoadIni replaces it with the stored
      // configuration.
      wyrownajParagrafComboBox.SelectedValue = 1;
      wyrownajOsobeComboBox.SelectedValue = 1;

      nazwiskoPierwszeCheckBox.Checked = false;
      dodajZlCheckBox.Checked = false;
      // This is the only box that loadAlign ticks. Boxes it does not touch, such as
      // kropkiWTysChBox, keep the designer default of unchecked.
      opisWNowejLiniiCheckBox.Checked = true;
      dataNaPoczatkuCheckBox.Checked = false;
      usuwajTekstParagrafuCheckBox.Checked = false;
      usuwajTekstOsobyCheckBox.Checked = false;
      kreskujPrzyWstawieniuCheckBox.Checked = false;
      liczbaNaPoczatkuCheckBox.Checked = false;
    }
    /// <summary>
    /// Can be called again after Load. It rebuilds neither the macro tree nor the rate list; it
    /// only copies stored values into the controls and nodes that already exist.
    /// </summary>
    public void LoadIni()
    {
      try
      {
        // The configuration is reread, so the controls show what is on disk rather than any
        // unsaved edits.
        EdytorConfiguration.ReadConfiguration();
        FENLETEC.Classes.Configuration.Edytor.Edytor ae = EdytorConfiguration.Edytor;

        // This only selects an entry once Load has bound the alignment lists. A stored 0, which
        // zapStr_Click and SaveIni write when nothing was selected, matches none of the AlignValue
        // entries from 1 to 3.
        wyrownajParagrafComboBox.SelectedValue = ae.Paraligin;
        wyrownajOsobeComboBox.SelectedValue = ae.StringAligin;
        nazwiskoPierwszeCheckBox.Checked = ae.SurnameBf;
        kropkiWTysChBox.Checked = ae.KropkiWTys;
        dodajZlCheckBox.Checked = ae.AddCurr;
        opisWNowejLiniiCheckBox.Checked = ae.DescBelow;
        dataNaPoczatkuCheckBox.Checked = ae.DateAfter;
        // MaxLength 1 limits typed input only, so a longer stored separator set here is shown and
        // saved back in full.
        separatorDatyTB.Text = ae.DateSeparator;
        usuwajTekstParagrafuCheckBox.Checked = ae.DelPartText;
        usuwajTekstOsobyCheckBox.Checked = ae.DelosText;
        kreskujPrzyWstawieniuCheckBox.Checked = ae.LinePerson;
        liczbaNaPoczatkuCheckBox.Checked = ae.NumberAfter;
        czyscSymboleCheckBox.Checked = ae.CzyscSymbole;
        kolOplatWGWstawiania.Checked = ae.KolOplatWgWstawiania;
        kolParWGWstawiania.Checked = ae.KolParagrafowWgWstawiania;
        kolOsobWgWstawianiaChB.Checked = ae.KolOsobWgWstawiania;
        tytolWTresciCzynnosci.Checked = ae.TytolWKrTresciCzynn;
        spacjeWZakladkachCheckBox.Checked = ae.SpacjeWZakladkach;
        zaznaczajGrupyCheckBox.Checked = ae.ZaznaczajGrupyOplat;
        zaznaczajRodzajeCheckBox.Checked = ae.ZaznaczarRodzajeOplat;

        // Items 0 to 6 follow the designer order: notarial, VAT, SD, PCC, court, stamp, and
        // land-register fee. The same indices are used in SaveIni and SetDefaultOplaty.
        oplatyListView.Items[0].SubItems[2].Text = ae.NotarialnaText;
        oplatyListView.Items[1].SubItems[2].Text = ae.VatText;
        oplatyListView.Items[2].SubItems[2].Text = ae.SdText;
        oplatyListView.Items[3].SubItems[2].Text = ae.PccText;
        oplatyListView.Items[4].SubItems[2].Text = ae.SadowaText;
        oplatyListView.Items[5].SubItems[2].Text = ae.SkarbowaText;
        oplatyListView.Items[6].SubItems[2].Text = ae.ZakwText;

        // Each rounding style is stored as an index string into the 13-entry list, where 0 means
        // "brak". A value outside 0 to 12 throws, and the catch below ends loading at that point
        // with the later fields unset.
        cbPOplataNotarialna.SelectedIndex = Convert.ToInt32(ae.PNotarialnaStyl);
        cbPPodatekVat.SelectedIndex = Convert.ToInt32(ae.PVatStyl);
        cbPPodatekDarowizny.SelectedIndex = Convert.ToInt32(ae.PsdStyl);
        cbPPCC.SelectedIndex = Convert.ToInt32(ae.PPccStyl);
        cbPOplataSadowa.SelectedIndex = Convert.ToInt32(ae.PSadowaStyl);
        cbPOplataSkarbowa.SelectedIndex = Convert.ToInt32(ae.PSkarbowaStyl);
        cbPODKW.SelectedIndex = Convert.ToInt32(ae.PZakeStyl);

        cbOplataNotarialna.SelectedIndex = Convert.ToInt32(ae.KNotarialnaStyl);
        cbPodatekVat.SelectedIndex = Convert.ToInt32(ae.KVatStyl);
        cbPodatekDarowizny.SelectedIndex = Convert.ToInt32(ae.KSdStyl);
        cbPCC.SelectedIndex = Convert.ToInt32(ae.KPccStyl);
        cbOplataSadowa.SelectedIndex = Convert.ToInt32(ae.KSadowaStyl);
        cbOplataSkarbowa.SelectedIndex = Convert.ToInt32(ae.KSkarbowaStyl);
        cbODKW.SelectedIndex = Convert.ToInt32(ae.KZaKwStyl);
        // Items holds PodatekStawkiDane only after a successful database bind. If the list is
        // empty, the loop does nothing.
        foreach (PodatekStawkiDane pds in stawkaVatDefCB.Items)
        {
          if (pds.IdStawki == ae.IdStawkiPodatku)
          {
            stawkaVatDefCB.SelectedItem = pds;
            break;
          }
        }
        // The macro leaves carry the stored bindings, so a key set or deleted here is saved.
        foreach (KeyAndCommand kac in ae.KeyBinds.Bindings)
        {
          // With searchAllChildren set to true, the search descends into the seven group nodes,
          // where the macro leaves live. Every leaf with a matching Name receives the same stored
          // object.
          foreach (TreeNode tn in funcToKeyTreeView.Nodes.Find(kac.VBCommand, true))
            tn.Tag = kac;
        }

        // The configuration is written straight back after being read, so values normalised during
        // reading are persisted.
        EdytorConfiguration.WriteConfiguration();
      }
      catch
      {
      }
    }
    /// <summary>
    /// The first flag chooses between writing the configuration as it stands and copying the
    /// controls into it first. WriteConfiguration receives the same flag in both branches.
    /// </summary>
    public void SaveIni(bool first)
    {
      if (first)
      {
        // When first is true, only the current configuration is written and no control values are
        // copied into it.
        EdytorConfiguration.WriteConfiguration(first);
      }
      else
      {
        FENLETEC.Classes.Configuration.Edytor.Edytor ae = EdytorConfiguration.Edytor;

        // Convert.ToInt32 of the bound AlignValue gives 1, 2 or 3. When nothing is selected it
        // gives 0, which LoadIni then cannot match to any entry.
        ae.Paraligin = Convert.ToInt32(wyrownajParagrafComboBox.SelectedValue);
        ae.StringAligin = Convert.ToInt32(wyrownajOsobeComboBox.SelectedValue);
        ae.SurnameBf = nazwiskoPierwszeCheckBox.Checked;
        ae.AddCurr = dodajZlCheckBox.Checked;
        ae.DescBelow = opisWNowejLiniiCheckBox.Checked;
        ae.DateAfter = dataNaPoczatkuCheckBox.Checked;
        ae.DateSeparator = separatorDatyTB.Text;
        ae.DelPartText = usuwajTekstParagrafuCheckBox.Checked;
        ae.DelosText = usuwajTekstOsobyCheckBox.Checked;
        ae.LinePerson = kreskujPrzyWstawieniuCheckBox.Checked;
        ae.NumberAfter = liczbaNaPoczatkuCheckBox.Checked;
        ae.SpacjeWZakladkach = spacjeWZakladkachCheckBox.Checked;
        ae.ZaznaczajGrupyOplat = zaznaczajGrupyCheckBox.Checked;
        ae.ZaznaczarRodzajeOplat = zaznaczajRodzajeCheckBox.Checked;

        ae.CzyscSymbole = czyscSymboleCheckBox.Checked;
        ae.KolParagrafowWgWstawiania = kolParWGWstawiania.Checked;
        ae.KolOplatWgWstawiania = kolOplatWGWstawiania.Checked;
        ae.KolOsobWgWstawiania = kolOsobWgWstawianiaChB.Checked;
        ae.TytolWKrTresciCzynn = tytolWTresciCzynnosci.Checked;

        // Row order must match LoadIni: a text saved from row 4 is read back into row 4 as
        // SadowaText, so reordering the designer items would swap fee texts.
        ae.NotarialnaText = oplatyListView.Items[0].SubItems[2].Text;
        ae.VatText = oplatyListView.Items[1].SubItems[2].Text;
        ae.SdText = oplatyListView.Items[2].SubItems[2].Text;
        ae.PccText = oplatyListView.Items[3].SubItems[2].Text;
        ae.SadowaText = oplatyListView.Items[4].SubItems[2].Text;
        ae.SkarbowaText = oplatyListView.Items[5].SubItems[2].Text;
        ae.ZakwText = oplatyListView.Items[6].SubItems[2].Text;

        // SelectedIndex is -1 when nothing is chosen, so "-1" can be stored. LoadIni would then
        // throw on that value when setting SelectedIndex.
        ae.PNotarialnaStyl = cbPOplataNotarialna.SelectedIndex.ToString();
        ae.PVatStyl = cbPPodatekVat.SelectedIndex.ToString();
        ae.PsdStyl = cbPPodatekDarowizny.SelectedIndex.ToString();
        ae.PPccStyl = cbPPCC.SelectedIndex.ToString();
        ae.PSadowaStyl = cbPOplataSadowa.SelectedIndex.ToString();
        ae.PSkarbowaStyl = cbPOplataSkarbowa.SelectedIndex.ToString();
        ae.PZakeStyl = cbPODKW.SelectedIndex.ToString();

        ae.KNotarialnaStyl = cbOplataNotarialna.SelectedIndex.ToString();
        ae.KVatStyl = cbPodatekVat.SelectedIndex.ToString();
        ae.KSdStyl = cbPodatekDarowizny.SelectedIndex.ToString();
        ae.KPccStyl = cbPCC.SelectedIndex.ToString();
        ae.KSadowaStyl = cbOplataSadowa.SelectedIndex.ToString();
        ae.KSkarbowaStyl = cbOplataSkarbowa.SelectedIndex.ToString();
        ae.KZaKwStyl = cbODKW.SelectedIndex.ToString();

        // The configuration is written only after every assignment above has run, so any exception
        // on the way leaves the file as it was.
        EdytorConfiguration.WriteConfiguration(first);
      }
      // The form closes in both branches, including first-time saving.
      this.Close();
    }
    #endregion
  }
}
