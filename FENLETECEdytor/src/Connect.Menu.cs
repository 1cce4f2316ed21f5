/*
 * Brings the add-in up inside Word in a fixed order. It takes the Word application, reads the
 * editor settings and builds the database connection from them. It then hooks four Word
 * application events and runs the document-change handler once. Next it finds or creates the AKT3
 * command bar and fills it with its menus. The licence test comes last, so the bar is complete
 * before Aktwacja decides whether it is usable.
 */
using System;
using System.ComponentModel;

using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

using FENLETEC.DB;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Edytor
{
	/// <summary>
	/// Druga czesc klasy Connect: start dodatku (zdarzenia Worda, polaczenie z baza, menu AKT3).
	/// </summary>
	public partial class Connect
	{
		/// <summary>
		/// Wywolywane synchronicznie z OnStartupComplete z pustymi argumentami: ustawia mWordApp,
		/// czyta ustawienia edytora, otwiera baze, podpina zdarzenia Worda i buduje menu AKT3.
		/// Menu jest aktywne tylko z waznym kluczem licencji.
		/// </summary>
		private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Every later step works through mWordApp, so it is set before anything else.
			mWordApp = (Word.Application)applicationObject;

			EdytorConfiguration.ReadConfiguration();
			// The address and database name come from the settings read just above, so
			// ReadConfiguration has to run first; the login uses the class-wide default user and
			// password.
			BD.SBD = new BD(EdytorConfiguration.Edytor.Ip, EdytorConfiguration.Edytor.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);

			((Word.ApplicationEvents4_Event)mWordApp).DocumentOpen += new Word.ApplicationEvents4_DocumentOpenEventHandler(mWordApp_DocumentOpen);
			((Word.ApplicationEvents4_Event)mWordApp).DocumentChange += new Word.ApplicationEvents4_DocumentChangeEventHandler(mWordApp_DocumentChange);
			((Word.ApplicationEvents4_Event)mWordApp).WindowBeforeDoubleClick += new Word.ApplicationEvents4_WindowBeforeDoubleClickEventHandler(mWordApp_WindowBeforeDoubleClick);
			((Word.ApplicationEvents4_Event)mWordApp).DocumentBeforePrint += new Word.ApplicationEvents4_DocumentBeforePrintEventHandler(mWordApp_DocumentBeforePrint);
			// Called once directly so the document already open when the add-in starts is handled
			// as if DocumentChange had fired for it.
			mWordApp_DocumentChange();

			// Type.Missing stands for the optional COM parameters left out of CommandBars.Add.
			object missing = Type.Missing;
			try
			{
				// Looking up a bar that does not exist throws, and that is how the catch below
				// knows to create it.
				akt3MenuBar = mWordApp.CommandBars["AKT3"];
			}
			catch (Exception)
			{
				// The arguments are name, position, menu-bar flag and temporary flag, so a bar
				// created here is not kept when Word closes.
				akt3MenuBar = mWordApp.CommandBars.Add("AKT3", missing, missing, true);
			}
			akt3MenuBar.Visible = true;

			// Each drop-down is created before its buttons, because they are added under the item
			// it returns.
			tytulAktuMenuItem = dodajRozwijanyPrzyciskMenu("Tytuł");
			mZmienWTytulButton = dodajPrzycisk(tytulAktuMenuItem, "Zaznacz tytuł", zaznaczTytul_Click);
			mUsunTytulButton = dodajPrzycisk(tytulAktuMenuItem, "Usuń tytuł", usunTytul_Click);

			notariuszMenuButton = dodajPrzyciskMenu("Notariusz", wstawNotariusza_Click);
			statystykaMenuButton = dodajPrzyciskMenu("Statystyka", okreslStat_Click);

			dataMenuItem = dodajRozwijanyPrzyciskMenu("Data");
			mWstawDateButton = dodajPrzycisk(dataMenuItem, "Wstaw datę", wstawDate_Click);
			mUsunDateButton = dodajPrzycisk(dataMenuItem, "Usuń datę", usunDate_Click);

			osobaMenuItem = dodajRozwijanyPrzyciskMenu("Osoba");
			mWstawStroneButton = dodajPrzycisk(osobaMenuItem, "Wstaw stronę", wstawStrone_Click);
			mDodajSzukajWstawKlientaButton = dodajPrzycisk(osobaMenuItem, "Wstaw stronę z bazy", dodajSzukajWstawKlienta_Click);
			mStronaDoRepertorium = dodajPrzycisk(osobaMenuItem, "Zaznacz stronę", zaznaczOsobe_Click);
			mUsunOsobeButton = dodajPrzycisk(osobaMenuItem, "Usuń strony", usunOsobe_Click);

			parMenuItem = dodajRozwijanyPrzyciskMenu("Paragraf");
			mWstawParagrafButton = dodajPrzycisk(parMenuItem, "Wstaw paragraf", wstawParagraf_Click);
			mParagrafDoRepertorium = dodajPrzycisk(parMenuItem, "Zaznacz paragraf", przeksztalcWParagraf_Click);
			mUsunParagrafButton = dodajPrzycisk(parMenuItem, "Usuń paragrafy", usunParagraf_Click);

			opMenuItem = dodajRozwijanyPrzyciskMenu("Opłaty");
			mWstawGrupeOplatButton = dodajPrzycisk(opMenuItem, "Wstaw grupę opłat", WstawGrupeOplat_Click);
			mWstawOplateNotarialnaButton = dodajPrzycisk(opMenuItem, "Wynagrodzenie notariusza", WstawOplateNotarialna_Click);
			mWstawPodatekVATButton = dodajPrzycisk(opMenuItem, "Podatek VAT", WstawPodatekVAT_Click);
			mWstawOplateSadowaButton = dodajPrzycisk(opMenuItem, "Opłata sądowa", WstawOplateSadowa_Click);
			mWstawOplateSkarbowaButton = dodajPrzycisk(opMenuItem, "Opłata skarbowa", WstawOplateSkarbowa_Click);
			mWstawSDButton = dodajPrzycisk(opMenuItem, "Podatek od spadków i darowizn", WstawSD_Click);
			mWstawPCCButton = dodajPrzycisk(opMenuItem, "Podatek PCC", WstawPCC_Click);
			mWstawOplateZaKWButton = dodajPrzycisk(opMenuItem, "Opłata za wpis do KW", WstawOplateZaKW_Click);
			mPrzegrupujOplatyButton = dodajPrzycisk(opMenuItem, "Przegrupuj opłaty", PrzegrupujOplatyButton_Click);
			mZaznaczOplateButton = dodajPrzycisk(opMenuItem, "Zaznacz opłatę", zaznaczOplate_Click);
			ZaznaczonaGrupaDoBazyButton = dodajPrzycisk(opMenuItem, "Zaznaczone opłaty do bazy", OplatyDoBazy_Click);
			mBazaOplatButton = dodajPrzycisk(opMenuItem, "Baza opłat", bazaOplat_Click);

			tekstMenuButton = dodajPrzyciskMenu("Tekst", wstawTekst_Click);
			liczbaMenuButton = dodajPrzyciskMenu("Słownie", wstawSlownie2_Click);
			wykreskujMenuButton = dodajPrzyciskMenu("Wykreskuj", wykreskuj_Click);
			doRepertoriumMenuButton = dodajPrzyciskMenu("Do repertorium", wyslijDoRep_Click);
			importAKTNOTMenuButton = dodajPrzyciskMenu("Import AKT/NOT", import_Click);

			parametryMenuItem = dodajRozwijanyPrzyciskMenu("Parametry");
			mParametryButton = dodajPrzycisk(parametryMenuItem, "Ustawienia", zmienParametry_Click);
			mKonfiguracjaIPButton = dodajPrzycisk(parametryMenuItem, "Połączenie z bazą", zmienIP_Click);
			mAboutButton = dodajPrzycisk(parametryMenuItem, "O programie", about_Click);

			// IsKeyOk swallows every exception and returns false, so a missing key file or a
			// failed database query leaves the menu inactive instead of stopping start-up.
			Aktwacja(FENLETEC.Controls.LicencjaForm.KeyTest.IsKeyOk());
		}
	}
}
