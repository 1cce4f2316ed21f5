/*
 * Edits one fee record of a notarial deed in a modal dialog. The record covers the amounts, the
 * tax group and rate, the report flags, the linked tax offices and court, the court-fee payer and
 * the VAT rate. A caller assigns Czynnosc first and then Oplata. The setter rebuilds the payer
 * list, and FromOplata copies the record into the controls. From then on, each control's change
 * handler writes straight back into that same Oplata object. The SD, PCC, court-fee and notary-fee
 * handlers also raise the static OnSumaChange with the new total. The picker buttons open
 * KlientForm26 and add the chosen client to a list, and OdswizDane reloads the office lists from
 * the database.
 */
namespace FENLETEC.Controls.Repertorium
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using FENLETEC;
	using FENLETEC.Controls;
	using FENLETEC.Controls.Shared;
	using FENLETEC.Controls.Common;
	using FENLETEC.Controls.Delegates;
	using FENLETEC.Classes;
	using FENLETEC.Classes.DataBase;
	using FENLETEC.Classes.BasicData;
	using FENLETEC.Classes.Configuration;

	/// <summary>
	/// The confirm and cancel buttons only set DialogResult. Edits are already in the Oplata object
	/// by the time either is pressed.
	/// </summary>
	public sealed class PricesForm : System.Windows.Forms.Form
	{
		#region[ Fields ]

		private System.Windows.Forms.Label WartoscLabel;
		private System.Windows.Forms.Label SpadekLabel;
		private System.Windows.Forms.Label CywilnyLabel;
		private System.Windows.Forms.Label SadowaLabel;
		private System.Windows.Forms.Label WynagrodzenieLabel;
		private System.Windows.Forms.Button PotwierdzButton;
		private System.Windows.Forms.Button AnulujButton;
		private PriceTextBox wartosc;
		private PriceTextBox spadek;
		private PriceTextBox cywilny;
		private PriceTextBox sadowa;
		private PriceTextBox wynagrodzenie;
		private PriceTextBox podatek;
		private NumericTextBox grupa;
		private System.Windows.Forms.CheckBox uwzglednijSDCheckBox;
		private System.Windows.Forms.CheckBox uwzglednijPCCCheckBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private PriceTextBox stawka;
		private System.Windows.Forms.ComboBox SelUrzadSDcomboBox;
		private System.Windows.Forms.ComboBox SelUrzadPCCcomboBox;
		private System.Windows.Forms.ComboBox SelUrzadOScomboBox;
		/// <summary>
		/// The record being edited; every handler reads or writes through this field. It must not
		/// be null when assigned through Oplata, because InitPowiazania reads its link ids before
		/// anything else.
		/// </summary>
		private	global::FENLETEC.Classes.DataBase.Oplata oplata;
		private System.Windows.Forms.CheckBox uwzglednijOScheckBox;
		private System.Windows.Forms.Label RodzjOplatylabel;
		private System.Windows.Forms.Label Zestawienielabel;
		#endregion[ Fields ]

		#region[ Properties ]

		public System.Windows.Forms.RichTextBox RTBUwagi;
		private System.Windows.Forms.Label UwagiLabel;
		/// <summary>
		/// Supplies the candidate payers for the court fee. Both payer-list builders overwrite
		/// IdKlienta on its clients.
		/// </summary>
		private	global::FENLETEC.Classes.BasicData.CzynnoscRepertoriumZWypisami czynnosc;
		private System.Windows.Forms.Label LabelStawka;
		public string Uwagi;
		private System.Windows.Forms.Button OS_powBT;
		private System.Windows.Forms.Button SD_powBT;
		private System.Windows.Forms.Button PCC_powBT;
		private System.Windows.Forms.ComboBox selPlatnikOSComboBox;
		private System.Windows.Forms.Button platnikOSBT;
		private System.Windows.Forms.Label platnikLabel;
		private System.Windows.Forms.Label PodatekLabel;
		private System.Windows.Forms.ToolTip PricesToolTip;
		private System.Windows.Forms.GroupBox SpadekGroupBox;
		private System.Windows.Forms.GroupBox CywilnyGroupBox;
		private System.Windows.Forms.GroupBox SadowaGroupBox;
		private System.Windows.Forms.GroupBox WynagrodzenieGroupBox;
		private System.Windows.Forms.GroupBox PodatekGroupBox;
		/// <summary>
		/// Set by the caller and passed unchanged as the third argument of every OnSumaChange
		/// notification.
		/// </summary>
		public int IndeksGrupyOpłat;
		private System.Windows.Forms.ComboBox stavkaVatCB;
		private System.Windows.Forms.CheckBox spolKaptalowaCheckBox;
		private bool fromKey;

		public Classes.DataBase.Oplata Oplata
		{
			get
			{
				// Returns the same object the handlers have been editing, not a copy made by this
				// form.
				return this.oplata;
			}
			set
			{
				// The payer list must be rebuilt before FromOplata runs, because FromOplata
				// selects index 1 when KlientPlatnikOS is set and PlatnikOS is 0. That index only
				// points at the stored payer while the payer is added right after the placeholder.
				// Czynnosc must be assigned before this setter, or the loop over czynnosc.Klienci
				// fails.
				this.oplata = value;
				// The office lists are read again for the links of this fee.
				this.InitPowiazania();

				// The list is rebuilt from scratch on every assignment, so payers added for an
				// earlier record do not carry over.
				selPlatnikOSComboBox.Items.Clear();
				// Placeholder at index 0. The handler for this list treats index 0 as "no payer"
				// and clears both KlientPlatnikOS and PlatnikOS.
				FENLETEC.Classes.DataBase.KlientArchiwum brakPlatnika = new KlientArchiwum(0, "", "", "", "", "", "", "", "", "", "", "", "", 3, "", "", "", "", "", "", "", "", "", "", "", "", "", "");
				selPlatnikOSComboBox.Items.Add(new NameObjectMap<KlientArchiwum>("brak",brakPlatnika));
				if (this.oplata.KlientPlatnikOS != null)
				{					
					KlientArchiwum urzad = new KlientArchiwum();
					urzad = this.oplata.KlientPlatnikOS;
					selPlatnikOSComboBox.Items.Add(
						new NameObjectMap<KlientArchiwum>(
							urzad.NazwaId,
							urzad));
				}
				foreach (FENLETEC.Classes.DataBase.KlientArchiwum klient in this.czynnosc.Klienci)
				{					
					// Every client of the deed has IdKlienta set to 0, and this writes to the
					// objects held by czynnosc. With all candidates at id 0, LoadPlatnicyCB can
					// match a positive PlatnikOS only against the stored payer.
					klient.IdKlienta = 0;
					selPlatnikOSComboBox.Items.Add(
						new NameObjectMap<KlientArchiwum>(
						klient.NazwaId,
						klient));
				}				
				FromOplata();
			}
		}

		/// <summary>
		/// Write-only. It must be set before Oplata and before platnikOSBT is clicked, since both
		/// loop over its Klienci.
		/// </summary>
		public CzynnoscRepertoriumZWypisami Czynnosc
		{
			set
			{
				this.czynnosc = value;
			}
		}
		#endregion[ Properties ]

		#region[ Constructors ]

		public PricesForm()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// A fresh Oplata exists before InitPowiazania reads its link ids, so the constructor
			// needs no null checks. The caller replaces it later through Oplata.
			this.oplata = new FENLETEC.Classes.DataBase.Oplata();
			
			// The new Oplata has no links yet, so only clients of rodzaj 3 or 5 and the remembered
			// court are listed here.
			this.InitPowiazania();

			FENLETEC.Classes.BasicData.PodatekStawkiDBLista lista = new PodatekStawkiDBLista();

			// This read runs while IdStawki still holds the default of the new Oplata.
			lista.Read(0, 100, true, this.oplata.IdStawki);

			List<FENLETEC.Classes.BasicData.PodatekStawkiDane > stawki =
				new List<FENLETEC.Classes.BasicData.PodatekStawkiDane>();
			// Only the Dane part of each row is kept, so the combo binds to PodatekStawkiDane, the
			// type its change handler casts SelectedItem to.
			foreach (FENLETEC.Classes.BasicData.PodatekStawkiDaneDB item in lista)
			{
				stawki.Add(item.Dane);
			}
			// The source is cleared before ValueMember and DisplayMember change, so the members
			// are never applied to a previous list. The handler is attached here, so binding a
			// non-empty list can select its first rate and copy it into the new Oplata.
			this.stavkaVatCB.DataSource = null;
			this.stavkaVatCB.ValueMember = "IdStawki";
			this.stavkaVatCB.DisplayMember = "Nazwa";
			this.stavkaVatCB.DataSource = stawki;

			// The configured default rate is used only if the list contains it. A value of -1 or
			// less means no default, and the selection is then left as the binding left it.
			if (RepertoriumConfiguration.Repertorium.IdStawkiPodatkuOplatyNotarialnej > -1
				&& this.stavkaVatCB.DataSource != null
				&& ((List<FENLETEC.Classes.BasicData.PodatekStawkiDane>)this.stavkaVatCB.DataSource).Count > 0)
			{
				List<FENLETEC.Classes.BasicData.
					PodatekStawkiDane> tmp = (List<PodatekStawkiDane>)this.stavkaVatCB.DataSource;
				// A linear search where the first match wins. Example: with configured id 2 and
				// rates with ids 1, 2 and 3, index 1 is selected. IdStawki and ProcentPodatku are
				// also assigned directly, because selecting the already-selected index raises no
				// change event.
				for (int i = 0; i < tmp.Count; i++)
				{
					if (RepertoriumConfiguration.Repertorium.IdStawkiPodatkuOplatyNotarialnej == tmp[i].IdStawki)
					{
						this.stavkaVatCB.SelectedIndex = i;
						this.oplata.IdStawki = tmp[i].IdStawki;
						this.oplata.ProcentPodatku = tmp[i].Stawka;
						break;
					}
				}
			}
		}

		#endregion[ Constructors ]

		#region[ Event Handler Methods ]

		public delegate void ZmianaSumyKontrolnejEventHandler(object sender, SumaKontrolnaOplatEventArgs newKwotyInfo);
		/// <summary>
		/// Static, so one subscription receives totals from every open PricesForm. IndeksGrupyOpłat
		/// in the arguments is what tells the senders apart.
		/// </summary>
		public static event ZmianaSumyKontrolnejEventHandler OnSumaChange;

		#endregion[ Event Handler Methods ]

		#region[ Methods ]

		/// <summary>
		/// Copies the record into the controls, reselects the links, the payer and the rate, then
		/// reattaches the rate handler. It depends on the setter having rebuilt the office and
		/// payer lists for the same record just before.
		/// </summary>
		private void FromOplata()
		{
			// The handler is detached while the rate list is rebound and selected, so the
			// rebinding does not write IdStawki or ProcentPodatku through the handler. It is
			// attached again only at the end, and if anything throws in between it stays detached.
			this.stavkaVatCB.SelectedIndexChanged -=
				new EventHandler(this.stavkaVatCB_SelectedIndexChanged);

			if (this.oplata == null)
			{
				this.oplata = new FENLETEC.Classes.DataBase.Oplata();
			}

			this.wartosc.Value = this.oplata.WartoscPrzedmiotu;
			this.grupa.Value = this.oplata.GrupaPodatkowa;
			this.spadek.Value = this.oplata.PodatekOdSpadkowIDarowizn;
			this.stawka.Value = this.oplata.StawkaPodatku;
			this.cywilny.Value = this.oplata.PodatekOdCzynnosciCywilnoprawnych;
			this.sadowa.Value = this.oplata.OplataSadowa;
			this.wynagrodzenie.Value = this.oplata.WynagrodzenieNotariusza;
			// VAT is set after the notary fee. If the fee box recomputed VAT from the percentage,
			// the stored VAT amount still ends up shown.
			this.podatek.Value = this.oplata.PodatekVAT;

			// Each checkbox handler writes the same flag back, so these assignments leave the
			// record unchanged.
			this.uwzglednijSDCheckBox.Checked = this.oplata.DoZestawieniaSD;
			this.uwzglednijPCCCheckBox.Checked = this.oplata.DoZestawieniaPCC;
			this.spolKaptalowaCheckBox.Checked = this.oplata.PccOdSKapitlowej;
			this.uwzglednijOScheckBox.Checked = this.oplata.DoZestawieniaOS;
			rodzajKlientaComboBox_SelectedIndexChanged(null, null);

			// powiazanie klientow
			LoadPowiazanieCB(this.oplata.PowiazanieKlientSD, this.SelUrzadSDcomboBox);
			LoadPowiazanieCB(this.oplata.PowiazanieKlientPCC, this.SelUrzadPCCcomboBox);
			LoadPowiazanieCB(this.oplata.PowiazanieKlientOS, this.SelUrzadOScomboBox);

			// Example: with PlatnikOS 42 and a stored payer whose IdKlienta is 42, index 1 is
			// selected. If KlientPlatnikOS is null, nothing can match, and the box shows "Usunięto
			// !!!" with both payer fields left unchanged.
			if (this.oplata.PlatnikOS > 0)
			{
				this.LoadPlatnicyCB(this.oplata.PlatnikOS, this.selPlatnikOSComboBox);
			}
			else if (this.oplata.KlientPlatnikOS != null)
			{
				// Selecting index 1 raises the payer handler, which sets PlatnikOS to the stored
				// payer's own IdKlienta.
				this.selPlatnikOSComboBox.SelectedIndex = 1;
			}
			else
			{
				this.selPlatnikOSComboBox.SelectedIndex = 0;
			}

			FENLETEC.Classes.BasicData.PodatekStawkiDBLista lista = new PodatekStawkiDBLista();

			// The rate list is read again for the record's own IdStawki, replacing the list the
			// constructor bound.
			lista.Read(0, 100, true, oplata.IdStawki);

			List<FENLETEC.Classes.BasicData.PodatekStawkiDane > stawki =
				new List<FENLETEC.Classes.BasicData.PodatekStawkiDane>();
			foreach (FENLETEC.Classes.BasicData.PodatekStawkiDaneDB item in lista)
			{
				stawki.Add(item.Dane);
			}
			this.stavkaVatCB.DataSource = null;
			this.stavkaVatCB.ValueMember = "IdStawki";
			this.stavkaVatCB.DisplayMember = "Nazwa";
			this.stavkaVatCB.DataSource = stawki;

			// A missing rate (0 or less) falls back to the configured default rate. A stored rate
			// is selected only if the list read for it contains that IdStawki, otherwise the
			// selection stays as the binding left it.
			if (oplata.IdStawki <= 0)
			{
				if (RepertoriumConfiguration.Repertorium.IdStawkiPodatkuOplatyNotarialnej > -1
					&& this.stavkaVatCB.DataSource != null
					&& ((List<FENLETEC.Classes.BasicData.PodatekStawkiDane>)this.stavkaVatCB.DataSource).Count > 0)
				{
					List<FENLETEC.Classes.BasicData.
						PodatekStawkiDane> tmp = (List<PodatekStawkiDane>)this.stavkaVatCB.DataSource;
					for (int i = 0; i < tmp.Count; i++)
					{
						if (RepertoriumConfiguration.Repertorium.IdStawkiPodatkuOplatyNotarialnej == tmp[i].IdStawki)
						{
							this.stavkaVatCB.SelectedIndex = i;
							this.oplata.IdStawki = tmp[i].IdStawki;
							this.oplata.ProcentPodatku = tmp[i].Stawka;
							break;
						}
					}
				}
			}
			else if (oplata.IdStawki > 0
				&& this.stavkaVatCB.DataSource != null
				&& ((List<FENLETEC.Classes.BasicData.PodatekStawkiDane>)this.stavkaVatCB.DataSource).Count > 0)
			{
				List<FENLETEC.Classes.BasicData.
					PodatekStawkiDane> tmp = (List<PodatekStawkiDane>)this.stavkaVatCB.DataSource;
				for (int i = 0; i < tmp.Count; i++)
				{
					if (oplata.IdStawki == tmp[i].IdStawki)
					{
						this.stavkaVatCB.SelectedIndex = i;
						// ProcentPodatku is taken from the list, so a stored percentage of 22
						// becomes 23 if the list now says 23. The VAT amount is not recomputed
						// here, because the handler is detached.
						this.oplata.IdStawki = tmp[i].IdStawki;
						this.oplata.ProcentPodatku = tmp[i].Stawka;
						break;
					}
				}
			}

			// From here on, a rate chosen by the user recomputes VAT and broadcasts the total.
			this.stavkaVatCB.SelectedIndexChanged +=
				new EventHandler(this.stavkaVatCB_SelectedIndexChanged);
		}

		/// <summary>
		/// Rebuilds the three office lists from the database around the current record's link ids,
		/// with a placeholder at index 0 in each.
		/// </summary>
		private void InitPowiazania()
		{
			this.Cursor = Cursors.WaitCursor;
			SelUrzadSDcomboBox.Items.Clear();
			SelUrzadPCCcomboBox.Items.Clear();
			SelUrzadOScomboBox.Items.Clear();		
			
			// One shared Klient fills slot 0 in all three lists. The selection handlers map index
			// 0 to link id 0 without reading this object.
			Klient urzadNull = new Klient();
			SelUrzadSDcomboBox.Items.Add(new NameObjectMap<Klient>("Brak",urzadNull));
			SelUrzadPCCcomboBox.Items.Add(new NameObjectMap<Klient>("Brak",urzadNull));
			SelUrzadOScomboBox.Items.Add(new NameObjectMap<Klient>("Brak",urzadNull));

			try
			{				
				// The ids are numbers that are concatenated straight into the SQL. The extra OR
				// clauses keep an already linked office or remembered court in the list even when
				// its rodzaj is no longer 3 or 5, so LoadPowiazanieCB can still find it.
				String sql = "SELECT * FROM klient ";
				sql += "WHERE rodzaj = 3 ";
				if (this.oplata.PowiazanieKlientOS > 0)
				{
					sql += "OR id_klienta = " + this.oplata.PowiazanieKlientOS.ToString() + " ";
				}
				if (RepertoriumConfiguration.Repertorium.Zestawienia.IdPamietanySad > 0)
				{
					sql += "OR id_klienta = " + RepertoriumConfiguration.Repertorium.Zestawienia.IdPamietanySad.ToString() + " ";
				}
				sql += "ORDER BY nazwa";

				// Offices of rodzaj 3, plus the linked OS office and the remembered court, go only
				// to the OS list.
				ListaKlientow lKlientowOS = ListaKlientow.Create(DataBaseEx.Query(sql));
				foreach (Klient usc in lKlientowOS)
				{
					SelUrzadOScomboBox.Items.Add(new NameObjectMap<Klient>(usc.NazwaId, usc));
				}

				// The PCC and SD lists share one query, so a link to either, or a UG link, adds
				// that client to both lists.
				sql = "SELECT * FROM klient ";
				sql += "WHERE rodzaj = 5 ";
				if (this.oplata.PowiazanieKlientPCC > 0)
				{
					sql += "OR id_klienta = " + this.oplata.PowiazanieKlientPCC.ToString() + " ";
				}
				if (this.oplata.PowiazanieKlientSD > 0)
				{
					sql += "OR id_klienta = " + this.oplata.PowiazanieKlientSD.ToString() + " ";
				}
				if (this.oplata.PowiazanieKlientUG > 0)
				{
					sql += "OR id_klienta = " + this.oplata.PowiazanieKlientUG.ToString() + " ";
				}
				sql += "ORDER BY nazwa";

				ListaKlientow lKlientow = ListaKlientow.Create(DataBaseEx.Query(sql));
				foreach (Klient usc in lKlientow)
				{
					SelUrzadPCCcomboBox.Items.Add(new NameObjectMap<Klient>(usc.NazwaId, usc));
					SelUrzadSDcomboBox.Items.Add(new NameObjectMap<Klient>(usc.NazwaId, usc));
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Wystąpił błąd:\n\n" + ex.Message + "\n\nNie można odczytać\tdanych o urzędach skarbowych.",
					"Błąd odczytu danych klienta",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}

			// The cursor is reset after the catch, so a failed query still restores it.
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Selects the item whose client id equals IDKlienta, so the caller must have filled the
		/// list first. Example: id 17 at position 4 selects index 4, and the change handler writes
		/// 17 back into the record.
		/// </summary>
		private void LoadPowiazanieCB(
			long IDKlienta,
			ComboBox KomboBox)
		{
			// An id of 0 means no link, which selects the "Brak" placeholder at index 0.
			if (IDKlienta == 0)
			{
				KomboBox.SelectedIndex = 0;
				return;
			}

			// sprawdzamy czy jest w bazie - musi być; jeżeli nie to nie trzeba szukać 
			// zaznaczenie w ComboBox
			bool inDB = false;
			foreach (NameObjectMap<Klient> klient in KomboBox.Items)
			{
				if (klient.Object.IdKlienta == IDKlienta)
				{
					int index = KomboBox.Items.IndexOf(klient);
					if (index > -1)
					{
						KomboBox.SelectedIndex = index;
					}
					inDB = true;
					break;
				}
			}

			// nie ma w bazie - musi być więc usunięty, 
			// to powoduje pojawienie się informacji o tym
			if (!inDB)
			{
				// An id that is not in the list is shown as deleted text without a selection, so
				// SelectedIndex and the stored link id are left unchanged.
				KomboBox.Text = "Usunięto !!!";
			}
		}

		/// <summary>
		/// The payer counterpart of LoadPowiazanieCB. It scans KlientArchiwum items and is called
		/// only with a positive PlatnikOS.
		/// </summary>
		private void LoadPlatnicyCB(
			long IDKlienta,
			ComboBox KomboBox)
		{
			// The early return matters here: the deed clients all carry id 0, so a search for 0
			// would stop at the first of them instead of the placeholder.
			if (IDKlienta == 0)
			{
				KomboBox.SelectedIndex = 0;
				return;
			}

			// sprawdzamy czy jest w bazie - musi być; jeżeli nie to nie trzeba szukać 
			// zaznaczenie w ComboBox
			bool inDB = false;
			foreach (NameObjectMap<KlientArchiwum> klient in KomboBox.Items)
			{
				if (klient.Object.IdKlienta == IDKlienta)
				{
					int index = KomboBox.Items.IndexOf(klient);
					if (index > -1)
					{
						KomboBox.SelectedIndex = index;
					}
					inDB = true;
					break;
				}
			}

			// nie ma w bazie - musi być więc usunięty, 
			// to powoduje pojawienie się informacji o tym
			if (!inDB)
			{
				// The box keeps no selection, so PlatnikOS and KlientPlatnikOS stay as they were.
				KomboBox.Text = "Usunięto !!!";
			}
		}
		#endregion[ Methods ]

		#region[ [Designer generated code] ]

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds the tooltip, which is released only on an explicit dispose.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PricesForm));
			this.spolKaptalowaCheckBox = new System.Windows.Forms.CheckBox();
			this.WartoscLabel = new System.Windows.Forms.Label();
			this.SpadekLabel = new System.Windows.Forms.Label();
			this.CywilnyLabel = new System.Windows.Forms.Label();
			this.SadowaLabel = new System.Windows.Forms.Label();
			this.WynagrodzenieLabel = new System.Windows.Forms.Label();
			this.PotwierdzButton = new System.Windows.Forms.Button();
			this.AnulujButton = new System.Windows.Forms.Button();
			this.uwzglednijSDCheckBox = new System.Windows.Forms.CheckBox();
			this.uwzglednijPCCCheckBox = new System.Windows.Forms.CheckBox();
			this.uwzglednijOScheckBox = new System.Windows.Forms.CheckBox();
			this.SelUrzadSDcomboBox = new System.Windows.Forms.ComboBox();
			this.SelUrzadPCCcomboBox = new System.Windows.Forms.ComboBox();
			this.SelUrzadOScomboBox = new System.Windows.Forms.ComboBox();
			this.RodzjOplatylabel = new System.Windows.Forms.Label();
			this.Zestawienielabel = new System.Windows.Forms.Label();
			this.RTBUwagi = new System.Windows.Forms.RichTextBox();
			this.UwagiLabel = new System.Windows.Forms.Label();
			this.LabelStawka = new System.Windows.Forms.Label();
			this.OS_powBT = new System.Windows.Forms.Button();
			this.SD_powBT = new System.Windows.Forms.Button();
			this.PCC_powBT = new System.Windows.Forms.Button();
			this.selPlatnikOSComboBox = new System.Windows.Forms.ComboBox();
			this.platnikOSBT = new System.Windows.Forms.Button();
			this.platnikLabel = new System.Windows.Forms.Label();
			this.stawka = new FENLETEC.Controls.Common.PriceTextBox();
			this.grupa = new FENLETEC.Controls.Common.NumericTextBox();
			this.podatek = new FENLETEC.Controls.Common.PriceTextBox();
			this.wynagrodzenie = new FENLETEC.Controls.Common.PriceTextBox();
			this.sadowa = new FENLETEC.Controls.Common.PriceTextBox();
			this.cywilny = new FENLETEC.Controls.Common.PriceTextBox();
			this.spadek = new FENLETEC.Controls.Common.PriceTextBox();
			this.wartosc = new FENLETEC.Controls.Common.PriceTextBox();
			this.PodatekLabel = new System.Windows.Forms.Label();
			this.PricesToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SpadekGroupBox = new System.Windows.Forms.GroupBox();
			this.CywilnyGroupBox = new System.Windows.Forms.GroupBox();
			this.SadowaGroupBox = new System.Windows.Forms.GroupBox();
			this.WynagrodzenieGroupBox = new System.Windows.Forms.GroupBox();
			this.PodatekGroupBox = new System.Windows.Forms.GroupBox();
			this.stavkaVatCB = new System.Windows.Forms.ComboBox();
			this.SpadekGroupBox.SuspendLayout();
			this.CywilnyGroupBox.SuspendLayout();
			this.SadowaGroupBox.SuspendLayout();
			this.WynagrodzenieGroupBox.SuspendLayout();
			this.PodatekGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// spolKaptalowaCheckBox
			// 
			this.spolKaptalowaCheckBox.Location = new System.Drawing.Point(312, 32);
			this.spolKaptalowaCheckBox.Name = "spolKaptalowaCheckBox";
			this.spolKaptalowaCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.spolKaptalowaCheckBox.Size = new System.Drawing.Size(412, 17);
			this.spolKaptalowaCheckBox.TabIndex = 44;
			this.spolKaptalowaCheckBox.Text = "podatek pobrany od umowy spółki kapitałowej lub jej zmiany";
			this.spolKaptalowaCheckBox.CheckedChanged += new System.EventHandler(this.spolKaptalowaCheckBox_CheckedChanged);
			// 
			// WartoscLabel
			// 
			this.WartoscLabel.AutoSize = true;
			this.WartoscLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.WartoscLabel.ForeColor = System.Drawing.Color.Black;
			this.WartoscLabel.Location = new System.Drawing.Point(9, 39);
			this.WartoscLabel.Name = "WartoscLabel";
			this.WartoscLabel.Size = new System.Drawing.Size(123, 13);
			this.WartoscLabel.TabIndex = 0;
			this.WartoscLabel.Text = "Wartość przedmiotu:";
			this.WartoscLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SpadekLabel
			// 
			this.SpadekLabel.AutoSize = true;
			this.SpadekLabel.Location = new System.Drawing.Point(5, 13);
			this.SpadekLabel.Name = "SpadekLabel";
			this.SpadekLabel.Size = new System.Drawing.Size(65, 13);
			this.SpadekLabel.TabIndex = 4;
			this.SpadekLabel.Text = "Podatek SD";
			this.SpadekLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CywilnyLabel
			// 
			this.CywilnyLabel.AutoSize = true;
			this.CywilnyLabel.Location = new System.Drawing.Point(5, 13);
			this.CywilnyLabel.Name = "CywilnyLabel";
			this.CywilnyLabel.Size = new System.Drawing.Size(71, 13);
			this.CywilnyLabel.TabIndex = 8;
			this.CywilnyLabel.Text = "Podatek PCC";
			this.CywilnyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SadowaLabel
			// 
			this.SadowaLabel.AutoSize = true;
			this.SadowaLabel.Location = new System.Drawing.Point(5, 12);
			this.SadowaLabel.Name = "SadowaLabel";
			this.SadowaLabel.Size = new System.Drawing.Size(80, 13);
			this.SadowaLabel.TabIndex = 12;
			this.SadowaLabel.Text = "Opłata sądowa";
			this.SadowaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WynagrodzenieLabel
			// 
			this.WynagrodzenieLabel.AutoSize = true;
			this.WynagrodzenieLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.WynagrodzenieLabel.Location = new System.Drawing.Point(5, 12);
			this.WynagrodzenieLabel.Name = "WynagrodzenieLabel";
			this.WynagrodzenieLabel.Size = new System.Drawing.Size(134, 26);
			this.WynagrodzenieLabel.TabIndex = 16;
			this.WynagrodzenieLabel.Text = "Wynagrodzenie Notariusza\r\n(opłata notarialna)";
			this.WynagrodzenieLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PotwierdzButton
			// 
			this.PotwierdzButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.PotwierdzButton.Location = new System.Drawing.Point(620, 451);
			this.PotwierdzButton.Name = "PotwierdzButton";
			this.PotwierdzButton.Size = new System.Drawing.Size(75, 23);
			this.PotwierdzButton.TabIndex = 23;
			this.PotwierdzButton.Text = "Potwierdź";
			// 
			// AnulujButton
			// 
			this.AnulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.AnulujButton.Location = new System.Drawing.Point(701, 451);
			this.AnulujButton.Name = "AnulujButton";
			this.AnulujButton.Size = new System.Drawing.Size(75, 23);
			this.AnulujButton.TabIndex = 24;
			this.AnulujButton.Text = "Anuluj";
			// 
			// uwzglednijSDCheckBox
			// 
			this.uwzglednijSDCheckBox.Location = new System.Drawing.Point(263, 11);
			this.uwzglednijSDCheckBox.Name = "uwzglednijSDCheckBox";
			this.uwzglednijSDCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uwzglednijSDCheckBox.Size = new System.Drawing.Size(43, 16);
			this.uwzglednijSDCheckBox.TabIndex = 12;
			this.uwzglednijSDCheckBox.Text = "SD";
			this.uwzglednijSDCheckBox.CheckedChanged += new System.EventHandler(this.uwzglednijSDCheckBox_CheckedChanged);
			// 
			// uwzglednijPCCCheckBox
			// 
			this.uwzglednijPCCCheckBox.Location = new System.Drawing.Point(263, 11);
			this.uwzglednijPCCCheckBox.Name = "uwzglednijPCCCheckBox";
			this.uwzglednijPCCCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uwzglednijPCCCheckBox.Size = new System.Drawing.Size(57, 16);
			this.uwzglednijPCCCheckBox.TabIndex = 14;
			this.uwzglednijPCCCheckBox.Text = "PCC";
			this.uwzglednijPCCCheckBox.CheckedChanged += new System.EventHandler(this.uwzglednijPCCCheckBox_CheckedChanged);
			// 
			// uwzglednijOScheckBox
			// 
			this.uwzglednijOScheckBox.Location = new System.Drawing.Point(263, 11);
			this.uwzglednijOScheckBox.Name = "uwzglednijOScheckBox";
			this.uwzglednijOScheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uwzglednijOScheckBox.Size = new System.Drawing.Size(43, 16);
			this.uwzglednijOScheckBox.TabIndex = 18;
			this.uwzglednijOScheckBox.Text = "OS";
			this.uwzglednijOScheckBox.CheckedChanged += new System.EventHandler(this.uwzglednijOScheckBox_CheckedChanged);
			// 
			// SelUrzadSDcomboBox
			// 
			this.SelUrzadSDcomboBox.Location = new System.Drawing.Point(312, 9);
			this.SelUrzadSDcomboBox.Name = "SelUrzadSDcomboBox";
			this.SelUrzadSDcomboBox.Size = new System.Drawing.Size(441, 21);
			this.SelUrzadSDcomboBox.TabIndex = 13;
			this.SelUrzadSDcomboBox.Text = "brak";
			this.SelUrzadSDcomboBox.SelectedIndexChanged += new System.EventHandler(this.SelUrzadSDcomboBox_SelectedIndexChanged);
			this.SelUrzadSDcomboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SelUrzadSDcomboBox_KeyPress);
			this.SelUrzadSDcomboBox.DropDown += new System.EventHandler(this.SelUrzadSDcomboBox_DropDown);
			this.SelUrzadSDcomboBox.TextChanged += new System.EventHandler(this.SelUrzadSDcomboBox_TextChanged);
			// 
			// SelUrzadPCCcomboBox
			// 
			this.SelUrzadPCCcomboBox.Location = new System.Drawing.Point(312, 9);
			this.SelUrzadPCCcomboBox.Name = "SelUrzadPCCcomboBox";
			this.SelUrzadPCCcomboBox.Size = new System.Drawing.Size(441, 21);
			this.SelUrzadPCCcomboBox.TabIndex = 15;
			this.SelUrzadPCCcomboBox.Text = "brak";
			this.SelUrzadPCCcomboBox.SelectedIndexChanged += new System.EventHandler(this.SelUrzadPCCcomboBox_SelectedIndexChanged);
			// 
			// SelUrzadOScomboBox
			// 
			this.SelUrzadOScomboBox.Location = new System.Drawing.Point(312, 9);
			this.SelUrzadOScomboBox.Name = "SelUrzadOScomboBox";
			this.SelUrzadOScomboBox.Size = new System.Drawing.Size(441, 21);
			this.SelUrzadOScomboBox.TabIndex = 19;
			this.SelUrzadOScomboBox.Text = "brak";
			this.SelUrzadOScomboBox.SelectedIndexChanged += new System.EventHandler(this.SelUrzadOScomboBox_SelectedIndexChanged);
			// 
			// RodzjOplatylabel
			// 
			this.RodzjOplatylabel.AutoSize = true;
			this.RodzjOplatylabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.RodzjOplatylabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.RodzjOplatylabel.Location = new System.Drawing.Point(9, 11);
			this.RodzjOplatylabel.Name = "RodzjOplatylabel";
			this.RodzjOplatylabel.Size = new System.Drawing.Size(86, 13);
			this.RodzjOplatylabel.TabIndex = 32;
			this.RodzjOplatylabel.Text = "Rodzaj opłaty";
			// 
			// Zestawienielabel
			// 
			this.Zestawienielabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Zestawienielabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.Zestawienielabel.Location = new System.Drawing.Point(264, 10);
			this.Zestawienielabel.Name = "Zestawienielabel";
			this.Zestawienielabel.Size = new System.Drawing.Size(38, 16);
			this.Zestawienielabel.TabIndex = 34;
			this.Zestawienielabel.Text = "Zest.";
			// 
			// RTBUwagi
			// 
			this.RTBUwagi.Location = new System.Drawing.Point(4, 258);
			this.RTBUwagi.Name = "RTBUwagi";
			this.RTBUwagi.Size = new System.Drawing.Size(783, 188);
			this.RTBUwagi.TabIndex = 22;
			this.RTBUwagi.Text = "";
			// 
			// UwagiLabel
			// 
			this.UwagiLabel.AutoSize = true;
			this.UwagiLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.UwagiLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.UwagiLabel.Location = new System.Drawing.Point(1, 240);
			this.UwagiLabel.Name = "UwagiLabel";
			this.UwagiLabel.Size = new System.Drawing.Size(46, 13);
			this.UwagiLabel.TabIndex = 36;
			this.UwagiLabel.Text = "Uwagi:";
			// 
			// LabelStawka
			// 
			this.LabelStawka.AutoSize = true;
			this.LabelStawka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.LabelStawka.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.LabelStawka.Location = new System.Drawing.Point(128, 11);
			this.LabelStawka.Name = "LabelStawka";
			this.LabelStawka.Size = new System.Drawing.Size(135, 13);
			this.LabelStawka.TabIndex = 37;
			this.LabelStawka.Text = "Stawka-grupa/wartość";
			// 
			// OS_powBT
			// 
			this.OS_powBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.OS_powBT.Location = new System.Drawing.Point(758, 9);
			this.OS_powBT.Name = "OS_powBT";
			this.OS_powBT.Size = new System.Drawing.Size(21, 21);
			this.OS_powBT.TabIndex = 41;
			this.OS_powBT.Text = "...";
			this.PricesToolTip.SetToolTip(this.OS_powBT, "Wstaw klient z bazy");
			this.OS_powBT.UseVisualStyleBackColor = true;
			this.OS_powBT.Click += new System.EventHandler(this.OS_powBT_Click);
			// 
			// SD_powBT
			// 
			this.SD_powBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.SD_powBT.Location = new System.Drawing.Point(758, 9);
			this.SD_powBT.Name = "SD_powBT";
			this.SD_powBT.Size = new System.Drawing.Size(21, 21);
			this.SD_powBT.TabIndex = 42;
			this.SD_powBT.Text = "...";
			this.PricesToolTip.SetToolTip(this.SD_powBT, "Wstaw klient z bazy");
			this.SD_powBT.UseVisualStyleBackColor = true;
			this.SD_powBT.Click += new System.EventHandler(this.SD_powBT_Click);
			// 
			// PCC_powBT
			// 
			this.PCC_powBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.PCC_powBT.Location = new System.Drawing.Point(758, 9);
			this.PCC_powBT.Name = "PCC_powBT";
			this.PCC_powBT.Size = new System.Drawing.Size(21, 21);
			this.PCC_powBT.TabIndex = 43;
			this.PCC_powBT.Text = "...";
			this.PricesToolTip.SetToolTip(this.PCC_powBT, "Wstaw klient z bazy");
			this.PCC_powBT.UseVisualStyleBackColor = true;
			this.PCC_powBT.Click += new System.EventHandler(this.PCC_powBT_Click);
			// 
			// selPlatnikOSComboBox
			// 
			this.selPlatnikOSComboBox.FormattingEnabled = true;
			this.selPlatnikOSComboBox.Location = new System.Drawing.Point(448, 32);
			this.selPlatnikOSComboBox.Name = "selPlatnikOSComboBox";
			this.selPlatnikOSComboBox.Size = new System.Drawing.Size(305, 21);
			this.selPlatnikOSComboBox.TabIndex = 46;
			this.selPlatnikOSComboBox.SelectedIndexChanged += new System.EventHandler(this.selPlatnikOSComboBox_SelectedIndexChanged);
			// 
			// platnikOSBT
			// 
			this.platnikOSBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.platnikOSBT.Location = new System.Drawing.Point(758, 32);
			this.platnikOSBT.Name = "platnikOSBT";
			this.platnikOSBT.Size = new System.Drawing.Size(21, 21);
			this.platnikOSBT.TabIndex = 47;
			this.platnikOSBT.Text = "...";
			this.PricesToolTip.SetToolTip(this.platnikOSBT, "Wstaw klient z bazy");
			this.platnikOSBT.UseVisualStyleBackColor = true;
			this.platnikOSBT.Click += new System.EventHandler(this.platnikOSBT_Click);
			// 
			// platnikLabel
			// 
			this.platnikLabel.AutoSize = true;
			this.platnikLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.platnikLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.platnikLabel.Location = new System.Drawing.Point(303, 36);
			this.platnikLabel.Name = "platnikLabel";
			this.platnikLabel.Size = new System.Drawing.Size(138, 13);
			this.platnikLabel.TabIndex = 49;
			this.platnikLabel.Text = "Płatnik opłaty sądowej";
			// 
			// stawka
			// 
			this.stawka.In = true;
			this.stawka.Location = new System.Drawing.Point(127, 9);
			this.stawka.Multiline = true;
			this.stawka.Name = "stawka";
			this.stawka.Size = new System.Drawing.Size(56, 20);
			this.stawka.TabIndex = 4;
			this.stawka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.stawka.Value = 0;
			this.stawka.TextChanged += new System.EventHandler(this.stawka_TextChanged);
			// 
			// grupa
			// 
			this.grupa.In = true;
			this.grupa.Location = new System.Drawing.Point(127, 9);
			this.grupa.Multiline = true;
			this.grupa.Name = "grupa";
			this.grupa.Size = new System.Drawing.Size(56, 20);
			this.grupa.TabIndex = 2;
			this.grupa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.grupa.Value = 0;
			this.grupa.TextChanged += new System.EventHandler(this.grupa_TextChanged);
			// 
			// podatek
			// 
			this.podatek.In = true;
			this.podatek.Location = new System.Drawing.Point(190, 9);
			this.podatek.Multiline = true;
			this.podatek.Name = "podatek";
			this.podatek.Size = new System.Drawing.Size(67, 20);
			this.podatek.TabIndex = 11;
			this.podatek.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.podatek.Value = 0;
			this.podatek.TextChanged += new System.EventHandler(this.podatek_TextChanged);
			// 
			// wynagrodzenie
			// 
			this.wynagrodzenie.In = true;
			this.wynagrodzenie.Location = new System.Drawing.Point(189, 15);
			this.wynagrodzenie.Multiline = true;
			this.wynagrodzenie.Name = "wynagrodzenie";
			this.wynagrodzenie.Size = new System.Drawing.Size(67, 20);
			this.wynagrodzenie.TabIndex = 8;
			this.wynagrodzenie.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.wynagrodzenie.Value = 0;
			this.wynagrodzenie.TextChanged += new System.EventHandler(this.wynagrodzenie_TextChanged);
			// 
			// sadowa
			// 
			this.sadowa.In = true;
			this.sadowa.Location = new System.Drawing.Point(190, 9);
			this.sadowa.Multiline = true;
			this.sadowa.Name = "sadowa";
			this.sadowa.Size = new System.Drawing.Size(67, 20);
			this.sadowa.TabIndex = 7;
			this.sadowa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sadowa.Value = 0;
			this.sadowa.TextChanged += new System.EventHandler(this.sadowa_TextChanged);
			this.sadowa.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sadowa_KeyUp);
			// 
			// cywilny
			// 
			this.cywilny.In = true;
			this.cywilny.Location = new System.Drawing.Point(190, 9);
			this.cywilny.Multiline = true;
			this.cywilny.Name = "cywilny";
			this.cywilny.Size = new System.Drawing.Size(67, 20);
			this.cywilny.TabIndex = 5;
			this.cywilny.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cywilny.Value = 0;
			this.cywilny.TextChanged += new System.EventHandler(this.cywilny_TextChanged);
			this.cywilny.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cywilny_KeyUp);
			// 
			// spadek
			// 
			this.spadek.In = true;
			this.spadek.Location = new System.Drawing.Point(190, 9);
			this.spadek.Multiline = true;
			this.spadek.Name = "spadek";
			this.spadek.Size = new System.Drawing.Size(67, 20);
			this.spadek.TabIndex = 3;
			this.spadek.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.spadek.Value = 0;
			this.spadek.TextChanged += new System.EventHandler(this.spadek_TextChanged);
			this.spadek.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spadek_KeyUp);
			// 
			// wartosc
			// 
			this.wartosc.In = true;
			this.wartosc.Location = new System.Drawing.Point(132, 36);
			this.wartosc.Multiline = true;
			this.wartosc.Name = "wartosc";
			this.wartosc.Size = new System.Drawing.Size(129, 20);
			this.wartosc.TabIndex = 1;
			this.wartosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.wartosc.Value = 0;
			this.wartosc.TextChanged += new System.EventHandler(this.wartosc_TextChanged);
			// 
			// PodatekLabel
			// 
			this.PodatekLabel.AutoSize = true;
			this.PodatekLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.PodatekLabel.Location = new System.Drawing.Point(5, 13);
			this.PodatekLabel.Name = "PodatekLabel";
			this.PodatekLabel.Size = new System.Drawing.Size(28, 13);
			this.PodatekLabel.TabIndex = 50;
			this.PodatekLabel.Text = "VAT";
			this.PodatekLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SpadekGroupBox
			// 
			this.SpadekGroupBox.Controls.Add(this.SelUrzadSDcomboBox);
			this.SpadekGroupBox.Controls.Add(this.uwzglednijSDCheckBox);
			this.SpadekGroupBox.Controls.Add(this.SpadekLabel);
			this.SpadekGroupBox.Controls.Add(this.spadek);
			this.SpadekGroupBox.Controls.Add(this.grupa);
			this.SpadekGroupBox.Controls.Add(this.SD_powBT);
			this.SpadekGroupBox.Location = new System.Drawing.Point(4, 53);
			this.SpadekGroupBox.Name = "SpadekGroupBox";
			this.SpadekGroupBox.Size = new System.Drawing.Size(784, 33);
			this.SpadekGroupBox.TabIndex = 51;
			this.SpadekGroupBox.TabStop = false;
			// 
			// CywilnyGroupBox
			// 
			this.CywilnyGroupBox.Controls.Add(this.SelUrzadPCCcomboBox);
			this.CywilnyGroupBox.Controls.Add(this.uwzglednijPCCCheckBox);
			this.CywilnyGroupBox.Controls.Add(this.CywilnyLabel);
			this.CywilnyGroupBox.Controls.Add(this.cywilny);
			this.CywilnyGroupBox.Controls.Add(this.stawka);
			this.CywilnyGroupBox.Controls.Add(this.PCC_powBT);
			this.CywilnyGroupBox.Controls.Add(this.spolKaptalowaCheckBox);
			this.CywilnyGroupBox.Location = new System.Drawing.Point(4, 79);
			this.CywilnyGroupBox.Name = "CywilnyGroupBox";
			this.CywilnyGroupBox.Size = new System.Drawing.Size(784, 50);
			this.CywilnyGroupBox.TabIndex = 52;
			this.CywilnyGroupBox.TabStop = false;
			// 
			// SadowaGroupBox
			// 
			this.SadowaGroupBox.Controls.Add(this.SelUrzadOScomboBox);
			this.SadowaGroupBox.Controls.Add(this.SadowaLabel);
			this.SadowaGroupBox.Controls.Add(this.uwzglednijOScheckBox);
			this.SadowaGroupBox.Controls.Add(this.sadowa);
			this.SadowaGroupBox.Controls.Add(this.OS_powBT);
			this.SadowaGroupBox.Controls.Add(this.selPlatnikOSComboBox);
			this.SadowaGroupBox.Controls.Add(this.platnikLabel);
			this.SadowaGroupBox.Controls.Add(this.platnikOSBT);
			this.SadowaGroupBox.Location = new System.Drawing.Point(4, 122);
			this.SadowaGroupBox.Name = "SadowaGroupBox";
			this.SadowaGroupBox.Size = new System.Drawing.Size(784, 56);
			this.SadowaGroupBox.TabIndex = 53;
			this.SadowaGroupBox.TabStop = false;
			// 
			// WynagrodzenieGroupBox
			// 
			this.WynagrodzenieGroupBox.Controls.Add(this.WynagrodzenieLabel);
			this.WynagrodzenieGroupBox.Controls.Add(this.wynagrodzenie);
			this.WynagrodzenieGroupBox.Location = new System.Drawing.Point(4, 171);
			this.WynagrodzenieGroupBox.Name = "WynagrodzenieGroupBox";
			this.WynagrodzenieGroupBox.Size = new System.Drawing.Size(784, 43);
			this.WynagrodzenieGroupBox.TabIndex = 54;
			this.WynagrodzenieGroupBox.TabStop = false;
			// 
			// PodatekGroupBox
			// 
			this.PodatekGroupBox.Controls.Add(this.stavkaVatCB);
			this.PodatekGroupBox.Controls.Add(this.PodatekLabel);
			this.PodatekGroupBox.Controls.Add(this.podatek);
			this.PodatekGroupBox.Location = new System.Drawing.Point(4, 207);
			this.PodatekGroupBox.Name = "PodatekGroupBox";
			this.PodatekGroupBox.Size = new System.Drawing.Size(784, 32);
			this.PodatekGroupBox.TabIndex = 55;
			this.PodatekGroupBox.TabStop = false;
			// 
			// stavkaVatCB
			// 
			this.stavkaVatCB.FormattingEnabled = true;
			this.stavkaVatCB.Location = new System.Drawing.Point(37, 9);
			this.stavkaVatCB.Name = "stavkaVatCB";
			this.stavkaVatCB.Size = new System.Drawing.Size(91, 21);
			this.stavkaVatCB.TabIndex = 51;
			this.stavkaVatCB.SelectedIndexChanged += new System.EventHandler(this.stavkaVatCB_SelectedIndexChanged);
			// 
			// PricesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.ClientSize = new System.Drawing.Size(790, 476);
			this.Controls.Add(this.wartosc);
			this.Controls.Add(this.SpadekGroupBox);
			this.Controls.Add(this.CywilnyGroupBox);
			this.Controls.Add(this.SadowaGroupBox);
			this.Controls.Add(this.WartoscLabel);
			this.Controls.Add(this.LabelStawka);
			this.Controls.Add(this.RTBUwagi);
			this.Controls.Add(this.UwagiLabel);
			this.Controls.Add(this.Zestawienielabel);
			this.Controls.Add(this.RodzjOplatylabel);
			this.Controls.Add(this.AnulujButton);
			this.Controls.Add(this.PotwierdzButton);
			this.Controls.Add(this.WynagrodzenieGroupBox);
			this.Controls.Add(this.PodatekGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PricesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Opłaty";
			this.SpadekGroupBox.ResumeLayout(false);
			this.SpadekGroupBox.PerformLayout();
			this.CywilnyGroupBox.ResumeLayout(false);
			this.CywilnyGroupBox.PerformLayout();
			this.SadowaGroupBox.ResumeLayout(false);
			this.SadowaGroupBox.PerformLayout();
			this.WynagrodzenieGroupBox.ResumeLayout(false);
			this.WynagrodzenieGroupBox.PerformLayout();
			this.PodatekGroupBox.ResumeLayout(false);
			this.PodatekGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion [ [Designer generated code] ]

		#region[ EventHandler ]

		#region[ Sterowanie tabelą i danymi klienta ]

		private void wartosc_TextChanged(object sender, System.EventArgs e)
		{
			// When Value throws, the stored amount falls back to 0 rather than keeping the
			// previous value. The other field handlers follow the same rule.
			try
			{
				// Assignments made from code, as in FromOplata, take this path too.
				this.oplata.WartoscPrzedmiotu = this.wartosc.Value;
			}
			catch
			{
				this.oplata.WartoscPrzedmiotu = 0d;
			}
		}

		private void grupa_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The group is a whole number from NumericTextBox and falls back to 0 when it
				// cannot be read.
				this.oplata.GrupaPodatkowa = this.grupa.Value;
			}
			catch
			{
				this.oplata.GrupaPodatkowa = 0;
			}
		}

		private void spadek_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.oplata.PodatekOdSpadkowIDarowizn = this.spadek.Value;
			}
			catch
			{
				this.oplata.PodatekOdSpadkowIDarowizn = 0d;
			}
			// Only the SD, PCC, court fee and notary fee handlers broadcast the total. Changes to
			// value, group, rate or VAT alone do not.
			NotifyOnSumaChange();
		}

		/// <summary>
		/// The report checkbox follows the amount once a key is released, checked only when the
		/// amount is non-zero. Values set in code do not move it. The same rule holds for PCC and
		/// the court fee.
		/// </summary>
		private void spadek_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// By the time the key is released, TextChanged has already stored the amount, so this
			// reads the current value.
			if (this.oplata.PodatekOdSpadkowIDarowizn == 0d)
			{
				this.uwzglednijSDCheckBox.Checked = false;
			}
			else
			{
				this.uwzglednijSDCheckBox.Checked = true;
			}
		}

		private void stawka_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Stored without a broadcast, because this rate is not part of the total.
				this.oplata.StawkaPodatku = this.stawka.Value;
			}
			catch
			{
				this.oplata.StawkaPodatku = 0d;
			}
		}

		private void cywilny_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.oplata.PodatekOdCzynnosciCywilnoprawnych = this.cywilny.Value;
			}
			catch
			{
				this.oplata.PodatekOdCzynnosciCywilnoprawnych = 0d;
			}
			NotifyOnSumaChange();
		}

		private void cywilny_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.oplata.PodatekOdCzynnosciCywilnoprawnych == 0d)
			{
				this.uwzglednijPCCCheckBox.Checked = false;
			}
			else
			{
				this.uwzglednijPCCCheckBox.Checked = true;
			}
		}

		private void sadowa_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.oplata.OplataSadowa = this.sadowa.Value;
			}
			catch
			{
				this.oplata.OplataSadowa = 0d;
			}
			NotifyOnSumaChange();
		}

		private void wynagrodzenie_TextChanged(object sender, System.EventArgs e)
		{
			// VAT is recomputed from the fee and the current percentage before the fee is stored,
			// for example 100 * (23 / 100) = 23. Setting podatek.Value raises podatek_TextChanged,
			// which writes PodatekVAT before the total is broadcast. A fee that cannot be read is 0, its VAT with it.
			try
			{
				// If the percentage is 0, VAT becomes 0 whatever the fee is.
				this.podatek.Value = this.wynagrodzenie.Value * (this.oplata.ProcentPodatku / 100d);
				this.oplata.WynagrodzenieNotariusza = this.wynagrodzenie.Value;
			}
			catch
			{
				this.podatek.Value = 0d;
				this.oplata.WynagrodzenieNotariusza = 0d;
			}
			NotifyOnSumaChange();
		}

		private void sadowa_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only the court-fee report flag follows this amount. The payer and office selections
			// are left alone.
			if (this.oplata.OplataSadowa == 0d)
			{
				this.uwzglednijOScheckBox.Checked = false;
			}
			else
			{
				this.uwzglednijOScheckBox.Checked = true;
			}
		}

		/// <summary>
		/// A VAT amount typed by hand is stored without a broadcast, and the next fee or rate
		/// change overwrites it with the computed value.
		/// </summary>
		private void podatek_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.oplata.PodatekVAT = this.podatek.Value;
			}
			catch
			{
				this.oplata.PodatekVAT = 0d;
			}
		}

		/// <summary>
		/// Each report checkbox mirrors its flag one to one, whether the change comes from the
		/// user, a KeyUp handler or FromOplata.
		/// </summary>
		private void uwzglednijSDCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.oplata.DoZestawieniaSD = this.uwzglednijSDCheckBox.Checked;
		}

		private void uwzglednijPCCCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.oplata.DoZestawieniaPCC = this.uwzglednijPCCCheckBox.Checked;
		}

		private void spolKaptalowaCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			this.oplata.PccOdSKapitlowej = this.spolKaptalowaCheckBox.Checked;
		}

		private void uwzglednijOScheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.oplata.DoZestawieniaOS = this.uwzglednijOScheckBox.Checked;
		}

		private void SelUrzadSDcomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 is the placeholder and clears the link. A selection of -1 would reach the
			// cast, so a selection must exist before this runs.
			if (this.SelUrzadSDcomboBox.SelectedIndex != 0)
			{
				this.oplata.PowiazanieKlientSD = ((NameObjectMap<Klient>)this.SelUrzadSDcomboBox.SelectedItem).Object.IdKlienta;
			}
			else
			{
				this.oplata.PowiazanieKlientSD = 0;
			}
		}

		private void SelUrzadPCCcomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same rule as the SD list: index 0 clears the PCC link, and any other index stores
			// that client's id.
			if (this.SelUrzadPCCcomboBox.SelectedIndex != 0)
			{
				this.oplata.PowiazanieKlientPCC = ((NameObjectMap<Klient>)this.SelUrzadPCCcomboBox.SelectedItem).Object.IdKlienta;
			}
			else
			{
				this.oplata.PowiazanieKlientPCC = 0;
			}
		}

		private void SelUrzadOScomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A court office added through OS_powBT is stored here as soon as the button selects
			// it.
			if (this.SelUrzadOScomboBox.SelectedIndex != 0)
			{
				this.oplata.PowiazanieKlientOS = ((NameObjectMap<Klient>)this.SelUrzadOScomboBox.SelectedItem).Object.IdKlienta;
			}
			else
			{
				this.oplata.PowiazanieKlientOS = 0;
			}
		}

		private void selPlatnikOSComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any index above 0 is a real payer. Its IdKlienta becomes PlatnikOS, and it is 0 for
			// the deed clients zeroed above.
			if(this.selPlatnikOSComboBox.SelectedIndex > 0)
			{
				// The list's own object is stored, so the record and the list share one instance.
				this.oplata.KlientPlatnikOS = ((NameObjectMap<KlientArchiwum>)this.selPlatnikOSComboBox.SelectedItem).Object;
				this.oplata.PlatnikOS = this.oplata.KlientPlatnikOS.IdKlienta;
			}
			else
			{
				this.oplata.KlientPlatnikOS = null;
				this.oplata.PlatnikOS = 0;
			}
		}

		private void rodzajKlientaComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// wstaw USO
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OS_powBT_Click(object sender, EventArgs e)
		{
			// Each confirmed pick appends a new item, unsorted and without a duplicate check, and
			// only to the OS list.
			KlientForm26 klientForm = new KlientForm26();
			if ((klientForm.ShowDialog() == DialogResult.OK) &&
				klientForm.Klient != null)
			{
				// Items.Add returns the new index, so the inserted office is selected at once and
				// its id is stored by the change handler.
				this.SelUrzadOScomboBox.SelectedIndex = this.SelUrzadOScomboBox.Items.Add(
					new NameObjectMap<Klient>(klientForm.Klient.NazwaId,
					klientForm.Klient));
			}
		}

		/// <summary>
		/// wstaw USD
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SD_powBT_Click(object sender, EventArgs e)
		{
			KlientForm26 klientForm = new KlientForm26();
			if ((klientForm.ShowDialog() == DialogResult.OK) &&
				klientForm.Klient != null)
			{
				// The pick is added to the SD list only, though the SD and PCC lists are built
				// from one query.
				this.SelUrzadSDcomboBox.SelectedIndex = this.SelUrzadSDcomboBox.Items.Add(
					new NameObjectMap<Klient>(klientForm.Klient.NazwaId,
					klientForm.Klient));
			}
		}

		/// <summary>
		/// wstaw USC
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PCC_powBT_Click(object sender, EventArgs e)
		{
			KlientForm26 klientForm = new KlientForm26();
			if ((klientForm.ShowDialog() == DialogResult.OK) &&
				klientForm.Klient != null)
			{
				// The pick is added to the PCC list only, and is not written to
				// PowiazanieKlientSD.
				this.SelUrzadPCCcomboBox.SelectedIndex = this.SelUrzadPCCcomboBox.Items.Add(
					new NameObjectMap<Klient>(klientForm.Klient.NazwaId,
					klientForm.Klient));
			}
		}

		/// <summary>
		/// odświeżanie danych
		/// </summary>
		public void OdswizDane()
		{
			// Only the office lists are reloaded and reselected; amounts, flags, the payer and the
			// rate are left untouched. The current link ids decide which extra clients the queries
			// include.
			this.InitPowiazania();
			this.rodzajKlientaComboBox_SelectedIndexChanged(this, null);
			// powiazanie klientow
			LoadPowiazanieCB(this.oplata.PowiazanieKlientOS, this.SelUrzadOScomboBox);
			LoadPowiazanieCB(this.oplata.PowiazanieKlientPCC, this.SelUrzadPCCcomboBox);
			LoadPowiazanieCB(this.oplata.PowiazanieKlientSD, this.SelUrzadSDcomboBox);
		}

		/// <summary>
		/// Uaktualnianie sumy kontrolnej
		/// </summary>
		private void NotifyOnSumaChange()
		{
			// Listeners run synchronously inside the text handler that called this.
			if (OnSumaChange != null)
			{
				// The total adds OplataSkarbowa and OplataZaDrukKsiegiWieczystej, which this form
				// never edits, so their values come only from the assigned Oplata. Example: fee
				// 100, VAT 23, court fee 50, PCC 20 and SD 0, with both unedited fields 0, gives
				// 193. The second argument is always -1 and the third is IndeksGrupyOpłat, so
				// listeners can tell which fee group sent it.
				SumaKontrolnaOplatEventArgs e = new SumaKontrolnaOplatEventArgs(((((((this.oplata.WynagrodzenieNotariusza + this.oplata.OplataSadowa) + this.oplata.OplataSkarbowa) + this.oplata.OplataZaDrukKsiegiWieczystej) + this.oplata.PodatekOdCzynnosciCywilnoprawnych) + this.oplata.PodatekOdSpadkowIDarowizn) + this.oplata.PodatekVAT), -1d, this.IndeksGrupyOpłat);
				OnSumaChange(this, e);
			}
		}

		#endregion[ Sterowanie tabelą i danymi klienta ]

		private void platnikOSBT_Click(object sender, EventArgs e)
		{
			KlientForm26 klientForm = new KlientForm26();
			if ((klientForm.ShowDialog() == DialogResult.OK) &&
				klientForm.Klient != null)
			{
				// Replaces any earlier payer on the record, whether held inline or linked by
				// PlatnikOS.
				this.oplata.KlientPlatnikOS = klientForm.Klient.ToKlientArchiwum();
				// A payer picked from the database is stored as a copy with id 0, so it counts as
				// a payer held inline (KlientPlatnikOS) and not as a link by PlatnikOS. The list
				// is then rebuilt in the same order as in the Oplata setter, placing this payer at
				// index 1.
				this.oplata.KlientPlatnikOS.IdKlienta = 0;
				this.oplata.PlatnikOS = 0;
				selPlatnikOSComboBox.Items.Clear();
				FENLETEC.Classes.DataBase.KlientArchiwum brakPlatnika = new KlientArchiwum();
				// The placeholder is labelled "Brak" here and "brak" in the setter. Only its
				// position at index 0 matters to the handler.
				selPlatnikOSComboBox.Items.Add(new NameObjectMap<KlientArchiwum>("Brak", brakPlatnika));
				FENLETEC.Classes.DataBase.KlientArchiwum urzad = new KlientArchiwum();
				urzad = this.oplata.KlientPlatnikOS;
				selPlatnikOSComboBox.Items.Add(
					new NameObjectMap<KlientArchiwum>(
						urzad.NazwaId,
						urzad));
				// The same deed clients are listed again after the new payer, so their positions
				// match those the setter gives.
				foreach (FENLETEC.Classes.DataBase.KlientArchiwum klient in this.czynnosc.Klienci)
				{
					klient.IdKlienta = 0;
						this.selPlatnikOSComboBox.Items.Add(
							new NameObjectMap<KlientArchiwum>(
							klient.NazwaId,
							klient));
					
				}
				// Selecting index 1 raises the change handler, which stores this payer again and
				// sets PlatnikOS to its id, 0.
				this.selPlatnikOSComboBox.SelectedIndex = 1;
			}
		}

		#region elementy sterujące ComboBoxem urzędu skarbowego

		private void SelUrzadSDcomboBox_DropDown(object sender, System.EventArgs e)
		{
		}

		private void SelUrzadSDcomboBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void SelUrzadSDcomboBox_TextChanged(object sender, System.EventArgs e)
		{
		}

		#endregion

		private void stavkaVatCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedItem is null while the list is unbound or has no selection, and the record
			// then keeps its rate.
			if (this.stavkaVatCB.SelectedItem != null)
			{
				// The cast holds only while DataSource is a list of PodatekStawkiDane, as both
				// binding sites set it.
				this.oplata.IdStawki = ((PodatekStawkiDane) this.stavkaVatCB.SelectedItem).IdStawki;
				this.oplata.ProcentPodatku = ((PodatekStawkiDane)this.stavkaVatCB.SelectedItem).Stawka;
				// Switching the rate reruns the fee handler so that the VAT amount and the
				// broadcast total follow the new percentage.
				wynagrodzenie_TextChanged(this, e);
			}
		}
		#endregion[ EventHandler ]
	}
}
