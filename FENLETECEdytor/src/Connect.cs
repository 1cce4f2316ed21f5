/*
 * Runs a Word COM add-in: it builds its own command bar with popups and caption-only buttons,
 * forwards each button click to the shared static AKT3doc wrapper, and removes those controls
 * again on shutdown. OnConnection stores the host objects, calls OnStartupComplete itself when
 * Word is already running, and publishes an AKT3KBUtils instance as the add-in's automation
 * Object. Word event handlers rebuild AKT3doc from the active document, open a fee editor on
 * double-click, and call WylaczKolorowanie on the fees before printing. AKT3KBUtils exposes the
 * same document actions to COM callers and lists, by reflection, the methods marked with
 * VBMacroAttribute.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using System.Runtime.InteropServices;
using System.ComponentModel;

using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;
using Extensibility;


using FENLETEC.Edytor.Doc;
using FENLETEC.Classes.Attributes;
using FENLETEC.Classes.Configuration.Edytor;


namespace FENLETEC.Edytor
{

	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	[GuidAttribute("F773F17D-6204-4329-BB10-E45219D8DC4E"), ProgId("AKT3Edytor.Connect")]
	public partial class Connect : IDTExtensibility2
	{
		/// <summary>
		/// Host application and add-in objects received in OnConnection; OnDisconnection clears
		/// applicationObject but leaves addInInstance set.
		/// </summary>
		private object applicationObject;
		private object addInInstance;

		/// <summary>
		/// Static so that the static Word event handlers below can reach the application;
		/// OnBeginShutdown also uses it to find the built-in toolbars and the Normal template.
		/// </summary>
		public static Word.Application mWordApp;
		/// <summary>
		/// Wrapper of one Word document shared by every click handler, the static event handlers
		/// and AKT3KBUtils. mWordApp_DocumentOpen and mWordApp_DocumentChange replace it with a new
		/// object rather than updating it.
		/// </summary>
		public static AKT3Document AKT3doc;

		/// <summary>
		/// The add-in's own bar; the dodaj* helpers look controls up on it by caption, and
		/// OnBeginShutdown deletes it after all its popups.
		/// </summary>
		private Office.CommandBar akt3MenuBar;
		/// <summary>
		/// Popups that group buttons on akt3MenuBar; OnBeginShutdown deletes them after the buttons
		/// they hold.
		/// </summary>
		private Office.CommandBarPopup osobaMenuItem;
		private Office.CommandBarPopup parMenuItem;
		private Office.CommandBarPopup opMenuItem;
		private Office.CommandBarPopup parametryMenuItem;

		private Office.CommandBarPopup dataMenuItem;
		private Office.CommandBarPopup tytulAktuMenuItem;


		/// <summary>
		/// Button references kept so OnBeginShutdown can delete them one by one and Aktwacja can
		/// enable or disable them.
		/// </summary>
		private Office.CommandBarButton notariuszMenuButton;
		
		private Office.CommandBarButton statystykaMenuButton;
		private Office.CommandBarButton tekstMenuButton;
		private Office.CommandBarButton liczbaMenuButton;
		private Office.CommandBarButton wykreskujMenuButton;
		private Office.CommandBarButton doRepertoriumMenuButton;
		private Office.CommandBarButton importAKTNOTMenuButton;

		private Office.CommandBarButton mWstawDateButton;
		private Office.CommandBarButton mUsunDateButton;

		private Office.CommandBarButton mWstawStroneButton;
		private Office.CommandBarButton mDodajSzukajWstawKlientaButton;
		private Office.CommandBarButton mStronaDoRepertorium;
		private Office.CommandBarButton mUsunOsobeButton;
		
		private Office.CommandBarButton mWstawParagrafButton;
		private Office.CommandBarButton mParagrafDoRepertorium;
		private Office.CommandBarButton mUsunParagrafButton;
		
		private Office.CommandBarButton mZmienWTytulButton;
		private Office.CommandBarButton mUsunTytulButton;


		private Office.CommandBarButton mWstawGrupeOplatButton;
		private Office.CommandBarButton mWstawOplateNotarialnaButton;
		private Office.CommandBarButton mWstawPodatekVATButton;
		private Office.CommandBarButton mWstawOplateSadowaButton;
		private Office.CommandBarButton mWstawOplateSkarbowaButton;
		private Office.CommandBarButton mWstawSDButton;
		private Office.CommandBarButton mWstawPCCButton;
		private Office.CommandBarButton mWstawOplateZaKWButton;
		private Office.CommandBarButton mPrzegrupujOplatyButton;
		private Office.CommandBarButton mZaznaczOplateButton;
		private Office.CommandBarButton mBazaOplatButton;
		private Office.CommandBarButton ZaznaczonaGrupaDoBazyButton;

		private Office.CommandBarButton mParametryButton;
		private Office.CommandBarButton mKonfiguracjaIPButton;
		private Office.CommandBarButton mAboutButton;

		private BackgroundWorker bgWorker;

		/// <summary>
		/// The instance handed to Word as the COMAddIn Object in OnConnection.
		/// </summary>
		private AKT3KBUtils utilities;

		/// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
		public Connect()
		{
		}

		

		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			
			// Kept for the add-in's lifetime; OnDisconnection nulls applicationObject.
			applicationObject = application;
			addInInstance = addInInst;

			// When the add-in is loaded after Word has started, for example from the COM Add-ins
			// dialog, Word does not raise OnStartupComplete, so it is called here to do the same
			// setup.
			if(connectMode != Extensibility.ext_ConnectMode.ext_cm_Startup) 
			{
				OnStartupComplete(ref custom);
			}

            ((Office.COMAddIn)addInInst).Object = utilities = new AKT3KBUtils();
		}

		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref Array custom)
		{
			// Mirrors OnConnection: when the add-in is unloaded while Word keeps running, Word
			// does not raise OnBeginShutdown, so it is called here to remove the menus. On host
			// shutdown Word calls it itself.
			if(disconnectMode != Extensibility.ext_DisconnectMode.ext_dm_HostShutdown)
			{
				OnBeginShutdown(ref custom);
			}
			applicationObject = null;
		}

		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification that the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate(ref Array custom)
		{
		}

		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref Array custom)
		{
            // Runs the bgWorker_DoWork handler synchronously on the calling thread with null
            // sender and arguments, and does so before the shortcuts are added.
            bgWorker_DoWork(null, null);

            // Paired with Skroty.Usun, which OnBeginShutdown calls as its last step.
            Skroty.Dodaj();
		}


		#region CommandBars UI
		/// <summary>
		/// Adds one caption-only button with the same caption to every bar in cb. Each button is
		/// tagged caption plus "_tag" and gets the add-in's OnAction string, which is what
		/// OnBeginShutdown searches for on the Text, Spelling and Lists bars. Only the button made
		/// on the last bar is returned, and null comes back when cb is empty. For two bars, two
		/// buttons are made and the second one is returned.
		/// </summary>
		private Office.CommandBarButton addCBB(ref  Office.CommandBar[] cb, String caption, Boolean beginGroup)
		{
			Office.CommandBarControl cbutton = null;
			Office.CommandBarButton button = null;
			for (int i = 0; i < cb.Length; i++)
			{
				cbutton = null;
				button = null;

				// The last argument makes the control temporary, so Word drops it when the
				// application closes instead of storing it.
				cbutton = cb[i].Controls.Add(Office.MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);

				cbutton.Caption = caption;
				cbutton.Tag = caption + "_tag";
				cbutton.Visible = true;
				// The "!<ProgId>" form routes the click to the COM add-in whose ProgId matches the
				// class attribute "AKT3Edytor.Connect".
				cbutton.OnAction = "!<AKT3Edytor.Connect>";
				button = (Office.CommandBarButton)cbutton;
				button.Style = Office.MsoButtonStyle.msoButtonCaption;
				// BeginGroup draws a separator line in front of the button on each bar.
				if (beginGroup)
					button.BeginGroup = true;
			}
			return button;
		}
		#endregion
		/// <summary>
		/// The Doc argument is not used; the wrapper is built from ActiveDocument. The Count check
		/// comes first because Word gives no ActiveDocument while no document is open.
		/// </summary>
		private void mWordApp_DocumentOpen(Word.Document Doc)
		{
			if (mWordApp.Documents.Count > 0)
				if (mWordApp.ActiveDocument != null)
					AKT3doc = new AKT3Document(mWordApp.ActiveDocument);
		}
		/// <summary>
		/// Raised whenever the active document changes, and each time a new AKT3Document is built.
		/// When the last document closes, Count is 0 and AKT3doc keeps the previous wrapper.
		/// </summary>
		private void mWordApp_DocumentChange()
		{
			if (mWordApp.Documents.Count > 0)
				if (mWordApp.ActiveDocument != null)
					AKT3doc = new AKT3Document(mWordApp.ActiveDocument);
		}

		/// <summary>
		/// ReadAllElements refreshes the fee list first, so the ranges compared with the selection
		/// match the current text. For every fee whose description or amount range contains the
		/// selection, an edit dialog opens. On OK the old fee is removed from the document and from
		/// the list, and the edited fee is added and saved. Cancel is never set, so Word's own
		/// double-click action still runs.
		/// </summary>
		public static void mWordApp_WindowBeforeDoubleClick(Word.Selection sel, ref bool Cancel)
		{
			AKT3doc.ReadAllElements();
			foreach (FENLETEC.Edytor.Doc.ElOplata oplata in AKT3doc.Oplaty)
			{
				// InRange is true only when the selection lies wholly inside the given range.
				if (sel.InRange(oplata.TextRange) || sel.InRange(oplata.KwotaRange))
				{
					FENLETEC.Edytor.Oplaty.OplataEdycjaForm oplataEF = new FENLETEC.Edytor.Oplaty.OplataEdycjaForm(oplata);
					if (oplataEF.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						// The old fee's text is deleted from the document before the new one is
						// written by Zapisz, so both versions never stand in the document at once.
						oplata.Usun();
						AKT3doc.Oplaty.Remove(oplata);
						ElOplata oplataNew = oplataEF.Oplata;
						AKT3doc.Oplaty.Add(oplataNew);
						oplataNew.Zapisz();
					}
				}
			}
		}

		/// <summary>
		/// Calls WylaczKolorowanie on the fee list just before Word prints; Cancel stays false, so
		/// printing goes ahead.
		/// </summary>
		static void mWordApp_DocumentBeforePrint(Word.Document doc, ref bool Cancel)
		{
			AKT3doc.Oplaty.WylaczKolorowanie();
		}
		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown(ref Array custom)
		{
			// Passed as the optional Temporary argument of each Delete call.
			Object missing = Type.Missing;

			//Now we need to remove the buttons from the standard toolbars	 
			Office.CommandBar[] cb = new Office.CommandBar[3];
			// Built-in toolbars looked up by name; these are where buttons made by addCBB would
			// sit.
			cb[0] = mWordApp.CommandBars["Text"];
			cb[1] = mWordApp.CommandBars["Spelling"];
			cb[2] = mWordApp.CommandBars["Lists"];

			// Controls is 1-based, so the inner loop counts from Count down to 1; deleting from
			// the end keeps the indices not yet visited pointing at the same controls.
			for (int i = 0; i < cb.Length; i++)
			{
				// Only the add-in's own buttons (those with its OnAction) are deleted; the user's
				// changes to the built-in Text, Spelling and Lists toolbars stay.
				for (int j = cb[i].Controls.Count; j > 0; j--)
				{
					if (cb[i].Controls[j].OnAction == "!<AKT3Edytor.Connect>")
						cb[i].Controls[j].Delete(missing);
				}
			}

			// Expects every field deleted here to have been assigned; a null field would stop the
			// shutdown at this point with a NullReferenceException, and the later steps would not
			// run.
			notariuszMenuButton.Delete(missing);
			statystykaMenuButton.Delete(missing);
			tekstMenuButton.Delete(missing);
			liczbaMenuButton.Delete(missing);
			wykreskujMenuButton.Delete(missing);
			doRepertoriumMenuButton.Delete(missing);
			importAKTNOTMenuButton.Delete(missing);

			mWstawDateButton.Delete(missing);
			mUsunDateButton.Delete(missing);

			mWstawStroneButton.Delete(missing);
			mDodajSzukajWstawKlientaButton.Delete(missing);
			mStronaDoRepertorium.Delete(missing);
			mUsunOsobeButton.Delete(missing);

			mWstawParagrafButton.Delete(missing);
			mParagrafDoRepertorium.Delete(missing);
			mUsunParagrafButton.Delete(missing);

			mZmienWTytulButton.Delete(missing);

			mWstawGrupeOplatButton.Delete(missing);
			mWstawOplateNotarialnaButton.Delete(missing);
			mWstawPodatekVATButton.Delete(missing);
			mWstawOplateSadowaButton.Delete(missing);
			mWstawOplateSkarbowaButton.Delete(missing);
			mWstawSDButton.Delete(missing);
			mWstawPCCButton.Delete(missing);
			mWstawOplateZaKWButton.Delete(missing);
			mBazaOplatButton.Delete(missing);
			ZaznaczonaGrupaDoBazyButton.Delete(missing);

			mParametryButton.Delete(missing);
			mKonfiguracjaIPButton.Delete(missing);

			// The popups and the bar go last: a control deleted with its popup or bar is gone
			// in Word, and Delete on it raises a COM error.
			osobaMenuItem.Delete(missing);
			parMenuItem.Delete(missing);
			opMenuItem.Delete(missing);
			parametryMenuItem.Delete(missing);
			dataMenuItem.Delete(missing);
			tytulAktuMenuItem.Delete(missing);

			// Deleted after its popups, for the reason given above, then the reference is dropped.
			akt3MenuBar.Delete();
			akt3MenuBar = null;


			// Dropping the references lets the runtime release its COM wrappers for controls that
			// no longer exist in Word.
			osobaMenuItem = null;
			parMenuItem = null;
			opMenuItem = null;
			parametryMenuItem = null;
			dataMenuItem = null;
			tytulAktuMenuItem = null;

			notariuszMenuButton = null;
			statystykaMenuButton = null;
			tekstMenuButton = null;
			liczbaMenuButton = null;
			wykreskujMenuButton = null;
			doRepertoriumMenuButton = null;
			importAKTNOTMenuButton = null;

			mWstawDateButton = null;
			mUsunDateButton = null;

			mWstawStroneButton = null;
			mDodajSzukajWstawKlientaButton = null;                                        
			mStronaDoRepertorium = null;
			mUsunOsobeButton = null;

			mWstawParagrafButton = null;
			mParagrafDoRepertorium = null;
			mUsunParagrafButton = null;

			mZmienWTytulButton = null;

			mWstawGrupeOplatButton = null;
			mWstawOplateNotarialnaButton = null;
			mWstawPodatekVATButton = null;
			mWstawOplateSadowaButton = null;
			mWstawOplateSkarbowaButton = null;
			mWstawSDButton = null;
			mWstawPCCButton = null;
			mWstawOplateZaKWButton = null;
			mBazaOplatButton = null;
			ZaznaczonaGrupaDoBazyButton = null;

			mParametryButton = null;
			mKonfiguracjaIPButton = null;

			// Saved only after all the deletions above have run.
			mWordApp.NormalTemplate.Save();

            // Undoes Skroty.Dodaj from OnStartupComplete.
            Skroty.Usun();
		}

		/// <summary>
		/// Find-or-create on akt3MenuBar. The Controls indexer throws when no control has that
		/// caption, and the cast throws when the match is not a popup; either error lands in the
		/// catch, which adds a new temporary popup. The Tag is reset in both cases, so a popup
		/// found from an earlier session gets the current tag.
		/// </summary>
		private Office.CommandBarPopup dodajRozwijanyPrzyciskMenu(string caption)
		{
			Office.CommandBarPopup button = null;
			object missing = System.Type.Missing;
			try
			{
				button = (Office.CommandBarPopup)akt3MenuBar.Controls[caption];
			}
			catch (Exception)
			{
				button = (Office.CommandBarPopup)akt3MenuBar.Controls.Add(
					Office.MsoControlType.msoControlPopup, missing, missing, missing, true);
				button.Caption = caption;
			}
			button.Tag = caption + "_tag";
			return button;
		}
		
		/// <summary>
		/// Same find-or-create pattern for a plain button on akt3MenuBar. Caption and style are set
		/// only on a newly added button, while Tag, OnAction, Visible and the Click handler are set
		/// every time. Calling it twice for one caption therefore subscribes the handler twice, and
		/// one click then runs it twice.
		/// </summary>
		private Office.CommandBarButton dodajPrzyciskMenu(string caption, Office._CommandBarButtonEvents_ClickEventHandler clickHandler)
		{
			Office.CommandBarButton button = null;
			object missing = System.Type.Missing;
			try
			{
				button = (Office.CommandBarButton)akt3MenuBar.Controls[caption];
			}
			catch (Exception)
			{
				button = (Office.CommandBarButton)akt3MenuBar.Controls.Add(
					Office.MsoControlType.msoControlButton, missing, missing, missing, true);
				button.Caption = caption;
				button.Style = Office.MsoButtonStyle.msoButtonCaption;
			}
			button.Tag = caption + "_tag";
			button.OnAction = "!<AKT3Edytor.Connect>";
			button.Visible = true;
			button.Click += clickHandler;
			return button;
		}
			/// <summary>
			/// Find-or-create for a button inside a popup; the caption is written only when the
			/// button is new, but the caption-only style is applied in both cases.
			/// </summary>
			private Office.CommandBarButton dodajPrzycisk(Office.CommandBarPopup parent, string caption, Office._CommandBarButtonEvents_ClickEventHandler clickHandler)
		{
			Office.CommandBarControl cbutton = null;
			try
			{
				cbutton = parent.Controls[caption];
			}
			catch (Exception)
			{
				cbutton = parent.Controls.Add(
							Office.MsoControlType.msoControlButton,
							Type.Missing,
							Type.Missing,
							Type.Missing,
							true);
				cbutton.Caption = caption;
			}
			cbutton.Tag = caption + "_tag";
			cbutton.Visible = true;
			cbutton.OnAction = "!<AKT3Edytor.Connect>";
			Office.CommandBarButton button = (Office.CommandBarButton)cbutton;
			button.Click += clickHandler;
			button.Style = Office.MsoButtonStyle.msoButtonCaption;
			return button;
		}

        /// <summary>
        /// Dodanie przycisku do nowego/istniejącego paska menu
        /// </summary>
        /// <param name="parent">rodzic przycisku (pasek menu)</param>
        /// <param name="caption">Napis wyświetlany obok przycisku </param>
        /// <param name="buttonClickHandler">Obsługa zdarzenia na kliknięcie przycisku</param>
        public Office.CommandBarButton dodajPrzycisk(Office.CommandBar parent, string caption, Office._CommandBarButtonEvents_ClickEventHandler buttonClickHandler)
        {
            Office.CommandBarButton button = null;

            object missing = System.Type.Missing;
            try
            {
                button = (Office.CommandBarButton)parent.Controls[caption];
            }
            catch (Exception)
            {
                button = (Office.CommandBarButton)parent.Controls.Add(
                    Office.MsoControlType.msoControlButton, missing, missing, missing, true);
            }
            button.Caption = caption;
            button.Tag = caption + "_tag";
            button.Style = Office.MsoButtonStyle.msoButtonCaption;
            button.Click += buttonClickHandler;
            button.OnAction = "!<AKT3Edytor.Connect>";
            return button;
        }

		/// <summary>
		/// Switches the main entry points on or off together; a disabled popup also blocks the
		/// buttons inside it. mKonfiguracjaIPButton is not in the list, so IP configuration stays
		/// reachable while everything else is off, which zmienIP_Click depends on to re-enable the
		/// menus.
		/// </summary>
		public void Aktwacja(bool aktywuj)
		{
			this.dataMenuItem.Enabled = aktywuj;
			this.notariuszMenuButton.Enabled = aktywuj;
			this.osobaMenuItem.Enabled = aktywuj;
			this.tytulAktuMenuItem.Enabled = aktywuj;
			this.parMenuItem.Enabled = aktywuj;
			this.opMenuItem.Enabled = aktywuj;
			this.statystykaMenuButton.Enabled = aktywuj;
			this.tekstMenuButton.Enabled = aktywuj;
			this.liczbaMenuButton.Enabled = aktywuj;
			this.wykreskujMenuButton.Enabled = aktywuj;
			this.doRepertoriumMenuButton.Enabled = aktywuj;
			this.importAKTNOTMenuButton.Enabled = aktywuj;
			this.mParametryButton.Enabled = aktywuj;
		}

		/// <summary>
		/// Each click handler below forwards to the document wrapper held in AKT3doc when the click
		/// arrives and ignores its arguments, so it acts on whichever document was wrapped last.
		/// </summary>
		public void zaznaczTytul_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.SelectTytul();
		}

		public void usunTytul_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.DeleteTytul();
		}

		public void okreslStat_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.SetStatystyka();
		}

		public void wstawNotariusza_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.InsertNotariusz();
		}

		public void wstawDate_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.InsertDate();
		}
		public void usunDate_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.DeleteDate();
		}

		public void zaznaczOsobe_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.SelectPerson();
		}
		public void wstawStrone_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.InsertPerson();
		}

        public void usunOsobe_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.DeletePerson();
		}

		public void dodajSzukajWstawKlienta_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.InsertPersonDB();
		}

		public void przeksztalcWParagraf_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.SelectParagraf();
		}
		public void wstawParagraf_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.InsertParagraf();
		}

		public void usunParagraf_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.DeleteParagraf();
		}

		public void zaznaczOplate_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.SelectOplata();
		}

		/// <summary>
		/// Each fee button calls the matching AKT3Document insert method; their results are not
		/// checked here.
		/// </summary>
		public void WstawOplateNotarialna_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.InsertOplataNotarialna();
		}

		public void WstawPodatekVAT_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.InsertPodatekVAT();
		}

		public void WstawOplateSadowa_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.InsertOplataSadowa();
		}

		public void WstawOplateSkarbowa_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.InsertOplataSkarbowa();
		}

		public void WstawSD_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.InsertOplataSD();
		}

		public void WstawPCC_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.InsertOplataPCC();
		}

		public void WstawOplateZaKW_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.InsertOplataZaKW();
		}
		public void WstawGrupeOplat_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.InsertGrupaOplat();
		}

		/// <summary>
		/// Sends the document's fees to the database through SendOplatyDB.
		/// </summary>
		public void OplatyDoBazy_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.SendOplatyDB();
		}

		public void PrzegrupujOplatyButton_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.SelectOplataGrupa();
		}

		/// <summary>
		/// Despite the handler's name, it calls DeleteOplataDB.
		/// </summary>
		public void bazaOplat_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.DeleteOplataDB();
		}

		public void PrzeliczVAT_Click(Office.CommandBarButton button, ref bool cancelDefault)
		{
			AKT3doc.PrzeliczVAT();
		}
		/// <summary>
		/// Calls InsertDateNumber2, the same method reached from the AKT3KBInsertDateNumber2 macro.
		/// </summary>
		public void wstawSlownie2_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.InsertDateNumber2();
		}

		

		public void wykreskuj_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.InsertLineToEnd();
		}

		public void wstawTekst_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.InsertTextDB();
		}

		public void wyslijDoRep_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.RepertoriumSend();
		}

		public void import_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.InsertOldAkt();
		}

		/// <summary>
		/// After the IP configuration dialog, the key is checked again and Aktwacja enables or
		/// disables the menus from the result, so a changed configuration shows on the menus at
		/// once.
		/// </summary>
		public void zmienIP_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.RepIPConfig();
			Aktwacja(FENLETEC.Controls.LicencjaForm.KeyTest.IsKeyOk());
		}

		public void about_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.ShowAbout();
		}

		public void zmienParametry_Click(Office.CommandBarButton button, ref System.Boolean cancelDefault)
		{
			AKT3doc.OptionsForm();
		}
    }

    /// <summary>
    /// ClassInterfaceType.None exposes no generated class interface, so COM callers reach these
    /// methods through IAK3KBUtils on the object OnConnection publishes. Every member forwards to
    /// the static Connect.AKT3doc, so each one acts on the document wrapped at the moment of the
    /// call.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class AKT3KBUtils : IAK3KBUtils
    {
        #region IAK3KBUtils members

        /// <summary>
        /// EnableMacro (first argument) decides whether GetMethodsNames and GetKeyBindingsNames
        /// list the method; FriendlyName (second argument) is the label that GetKeyBindingsNames
        /// copies; the third argument is a group.
        /// </summary>
        [VBMacro(true, "Zaznacz tytuł", GrupaEn.AKT)]
        public void AKT3KBSelectTytul()
		{
			Connect.AKT3doc.SelectTytul();
		}

        [VBMacro(true, "Usuń tytuł", GrupaEn.AKT)]
        public void AKT3KBDeleteTytul()
		{
			Connect.AKT3doc.DeleteTytul();
		}

        [VBMacro(true, "Statystyka", GrupaEn.Operacje)]
        public void AKT3KBSetStatystyka()
		{
			Connect.AKT3doc.SetStatystyka();
		}

        [VBMacro(true, "Wstaw notariusza", GrupaEn.Operacje)]
        public void AKT3KBInsertNotariusz()
		{
			Connect.AKT3doc.InsertNotariusz();
		}

        [VBMacro(true, "Wstaw datę", GrupaEn.Data)]
        public void AKT3KBInsertDate()
		{
			Connect.AKT3doc.InsertDate();
		}
        [VBMacro(true, "Usuń datę", GrupaEn.Data)]
        public void AKT3KBDeleteDate()
		{
			Connect.AKT3doc.DeleteDate();
		}

        [VBMacro(true, "Zaznacz osobę", GrupaEn.Osoba)]
        public void AKT3KBSelectPerson()
		{
			Connect.AKT3doc.SelectPerson();
		}
        [VBMacro(true, "Wstaw pudtą osobę", GrupaEn.Osoba)]
        public void AKT3KBInsertPerson()
		{
			Connect.AKT3doc.InsertPerson();
		}

        [VBMacro(true, "Usuń osobę", GrupaEn.Osoba)]
        public void AKT3KBDeletePerson()
		{
			Connect.AKT3doc.DeletePerson();
		}

        [VBMacro(true, "Wstaw osobę z bazy", GrupaEn.Osoba)]
        public void AKT3KBInsertPersonDB()
		{
			Connect.AKT3doc.InsertPersonDB();
		}

        [VBMacro(true, "Zaznacz paragraf", GrupaEn.Paragraf)]
        public void AKT3KBSelectParagraf()
		{
			Connect.AKT3doc.SelectParagraf();
		}
        [VBMacro(true, "Wstaw paragraf", GrupaEn.Paragraf)]
        public void AKT3KBInsertParagraf()
		{
			Connect.AKT3doc.InsertParagraf();
		}

        [VBMacro(true, "Usuń paragraf", GrupaEn.Paragraf)]
        public void AKT3KBDeleteParagraf()
		{
			Connect.AKT3doc.DeleteParagraf();
		}

        [VBMacro(true, "Zaznacz opłatę", GrupaEn.Opłata)]
        public void AKT3KBSelectOplata()
		{
			Connect.AKT3doc.SelectOplata();
		}

        [VBMacro(true, "Wstaw opłatę notarialną", GrupaEn.Opłata)]
        public void AKT3KBInsertOplataNotarialna()
		{
			Connect.AKT3doc.InsertOplataNotarialna();
		}

        [VBMacro(true, "Wstaw podatek VAT", GrupaEn.Opłata)]
        public void AKT3KBInsertPodatekVAT()
		{
			Connect.AKT3doc.InsertPodatekVAT();
		}

        [VBMacro(true, "Wstaw opłatę sądową", GrupaEn.Opłata)]
        public void AKT3KBInsertOplataSadowa()
		{
			Connect.AKT3doc.InsertOplataSadowa();
		}

        [VBMacro(true, "Wstaw opłatę skarbową", GrupaEn.Opłata)]
        public void AKT3KBInsertOplataSkarbowa()
		{
			Connect.AKT3doc.InsertOplataSkarbowa();
		}

        [VBMacro(true, "Wstaw opłatę SD", GrupaEn.Opłata)]
        public void AKT3KBInsertOplataSD()
		{
			Connect.AKT3doc.InsertOplataSD();
		}

        [VBMacro(true, "Wstaw opłatę PCC", GrupaEn.Opłata)]
        public void AKT3KBInsertOplataPCC()
		{
			Connect.AKT3doc.InsertOplataPCC();
		}

        [VBMacro(true, "Wstaw opłatę za KW", GrupaEn.Opłata)]
        public void AKT3KBInsertOplataZaKW()
		{
			Connect.AKT3doc.InsertOplataZaKW();
		}

        [VBMacro(true, "Wstaw grupę opłat", GrupaEn.Opłata)]
        public void AKT3KBInsertGrupaOplat()
		{
			Connect.AKT3doc.InsertGrupaOplat();
		}

        [VBMacro(true, "Wyślij opłaty do bazy", GrupaEn.Opłata)]
        public void AKT3KBSendOplatyDB()
		{
			Connect.AKT3doc.SendOplatyDB();
		}

        [VBMacro(true, "Przegrupój opłaty", GrupaEn.Opłata)]
        public void AKT3KBSelectOplataGrupa()
		{
			Connect.AKT3doc.SelectOplataGrupa();
		}

        [VBMacro(true, "Usuń opłaty", GrupaEn.Opłata)]
        public void AKT3KBDeleteOplataDB()
		{
			Connect.AKT3doc.DeleteOplataDB();
		}

        [VBMacro(true, "Wstaw słownie", GrupaEn.Operacje)]
        public void AKT3KBInsertDateNumber2()
		{
			Connect.AKT3doc.InsertDateNumber2();
		}

        [VBMacro(true, "Wstaw wykreskowanie", GrupaEn.Operacje)]
        public void AKT3KBInsertLineToEnd()
		{
			Connect.AKT3doc.InsertLineToEnd();
		}

        [VBMacro(true, "Wstaw tekst z bazy", GrupaEn.Tekst)]
        public void AKT3KBInsertTextDB()
		{
			Connect.AKT3doc.InsertTextDB();
		}

        [VBMacro(true, "Importuj dokument *.AKT/*.NOT", GrupaEn.Operacje)]
        public void AKT3KBInsertOldAkt()
		{
			Connect.AKT3doc.InsertOldAkt();
		}

        [VBMacro(true, "Wyślij do repertorium", GrupaEn.Operacje)]
        public void AKT3KBRepertoriumSend()
		{
			Connect.AKT3doc.RepertoriumSend();
		}
        #endregion

        /// <summary>
        /// Lists public methods whose first VBMacroAttribute has EnableMacro true. Methods without
        /// the attribute, such as this one and the object members like ToString, are skipped. For
        /// example, AKT3KBInsertDate, marked true, yields "AKT3KBInsertDate". Reflection does not
        /// guarantee any order of the methods returned.
        /// </summary>
        public static string[] GetMethodsNames()
        {
            List<string> ml = new List<string>();

            AKT3KBUtils akt3u = new AKT3KBUtils();
            MethodInfo[] minfo = akt3u.GetType().GetMethods();
            foreach (var method in minfo)
            {
                
                // Inherited attributes are not searched, and only the first attribute found is
                // read.
                object[] attrs = method.GetCustomAttributes(typeof(VBMacroAttribute), false);
                if (attrs.Length > 0 && ((VBMacroAttribute)attrs[0]).EnableMacro)
                {

                    ml.Add(method.Name);
                }
            }

            return ml.ToArray();
        }
        /// <summary>
        /// Same filter as GetMethodsNames, but each entry pairs the method name with the
        /// attribute's FriendlyName. For AKT3KBDeleteDate the entry holds "AKT3KBDeleteDate", an
        /// empty string and "Usuń datę". The 40 is only an initial capacity; the 30 marked methods
        /// fit within it, and the list grows if more are added.
        /// </summary>
        public static List<KeyAndCommand> GetKeyBindingsNames()
        {
            List<KeyAndCommand> ml = new List<KeyAndCommand>(40);

            AKT3KBUtils akt3u = new AKT3KBUtils();
            MethodInfo[] minfo = akt3u.GetType().GetMethods();
            foreach (var method in minfo)
            {

                object[] attrs = method.GetCustomAttributes(typeof(VBMacroAttribute), false);
                if (attrs.Length > 0 && ((VBMacroAttribute)attrs[0]).EnableMacro)
                {
                    ml.Add(new KeyAndCommand( method.Name,"", ((VBMacroAttribute)attrs[0]).FriendlyName));
                }
            }
            return ml;
        }
    }
}
