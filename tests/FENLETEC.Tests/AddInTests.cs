/*
 * Checks the add-in's life cycle and its keyboard shortcuts in Word, each test against a fresh
 * temporary settings folder whose earlier save path is restored in finally. The first test stores
 * a shortcut, connects, and checks the Word binding and which toolbar controls are enabled. It
 * also checks that a macro works and that buttons call the add-in's ProgId. Finally it disconnects
 * and checks that toolbar and bindings are gone while a user's button on another toolbar remains.
 * The second test sets a shortcut through the settings form, saves and re-reads it, then deletes
 * it again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FENLETEC.Classes.Configuration;
using FENLETEC.Edytor;
using Xunit;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Tests
{
    /// <summary>
    /// xUnit runs tests of the "db" collection one after another, which matters because both tests
    /// change static configuration.
    /// </summary>
    [Collection("db")]
    public class AddInTests
    {
        [Fact]
        public void TheAddInLoadsWithItsMenuDisabledWithoutAKeyBindsItsShortcutsRunsAMacroAndUnloads()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fenletec_addin");
            // Removing the folder means each run starts without files left there by an earlier
            // run.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            string savePath = RepertoriumConfiguration.SavePath;
            RepertoriumConfiguration.SavePath = dir;
            EdytorConfiguration.ReadConfiguration();
            EdytorConfiguration.Edytor.Baza = Db.Baza;
            // The key is stored by its Word key name, "wdKeyO". Find returns null if no binding
            // has this command, and then setting Key throws.
            EdytorConfiguration.Edytor.KeyBinds.Bindings.Find(k => k.VBCommand == "AKT3KBInsertPerson").Key = "wdKeyO";
            EdytorConfiguration.WriteConfiguration();
            string plik = Path.Combine(Path.GetTempPath(), "fenletec_addin.txt");
            File.WriteAllText(plik, "AKT NOTARIALNY\nUMOWA DAROWIZNY\n");
            try
            {
                Word.Application app = new Word.Application();
                Office.COMAddIn addIn = new Office.COMAddIn();
                Connect connect = new Connect();
                Array custom = new object[0];
                connect.OnConnection(app, Extensibility.ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
                connect.OnStartupComplete(ref custom);
                Word.Document doc = app.Documents.Open(plik);

                // The shortcut stored in the settings is bound in Word at startup.
                Word.KeyBinding skrot = Assert.Single(app.KeyBindings.Cast<Word.KeyBinding>(), k => k.Command.Contains("AKT3KBInsertPerson"));
                // The stored key name carries no modifier, yet Word shows Alt+O.
                Assert.Equal("Alt+O", skrot.KeyString);

                Office.CommandBar pasek = app.CommandBars["AKT3"];
                Assert.False(pasek.Controls["Osoba"].Enabled);
                Assert.False(pasek.Controls["Notariusz"].Enabled);
                Office.CommandBarPopup parametry = (Office.CommandBarPopup)pasek.Controls["Parametry"];
                Assert.True(parametry.Enabled);
                Assert.True(parametry.Controls["Połączenie z bazą"].Enabled);
                Assert.False(parametry.Controls["Ustawienia"].Enabled);

                // "AKT NOTARIALNY\n" is 15 characters and "UMOWA DAROWIZNY" is 15 more, so
                // positions 15 to 30 cover exactly the title.
                app.Selection.SetRange(15, 30);
                ((AKT3KBUtils)addIn.Object).AKT3KBSelectTytul();
                Assert.True(doc.Bookmarks.Exists("tytul"));
                foreach (Word.Bookmark b in doc.Bookmarks)
                    Assert.Equal("UMOWA DAROWIZNY", b.Range.Text);

                // Clicks reach the add-in through the ProgId it is registered under.
                string progId = ((System.Runtime.InteropServices.ProgIdAttribute)Attribute.GetCustomAttribute(typeof(Connect), typeof(System.Runtime.InteropServices.ProgIdAttribute))).Value;
                // Only buttons directly on the toolbar are checked; the "Parametry" popup is not a
                // CommandBarButton. For a ProgId P the expected action is "!<P>".
                Assert.All(pasek.Controls.OfType<Office.CommandBarButton>(), c => Assert.Equal("!<" + progId + ">", c.OnAction));
                // A button the user put on Word's Text toolbar outlives the add-in.
                app.CommandBars["Text"].Controls.Add(Office.MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, false).Caption = "Moje";

                connect.OnBeginShutdown(ref custom);
                connect.OnDisconnection(Extensibility.ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
                // Looking up a removed toolbar throws, and ThrowsAny accepts any exception type.
                Assert.ThrowsAny<Exception>(() => app.CommandBars["AKT3"]);
                Assert.Empty(app.KeyBindings);
                // Office control collections are 1-based, so index 1 is the user's button.
                Assert.Equal("Moje", app.CommandBars["Text"].Controls[1].Caption);
            }
            finally
            {
                RepertoriumConfiguration.SavePath = savePath;
            }
        }

        /// <summary>Opens the settings form on its shortcuts tab with a macro selected.</summary>
        private static FENLETEC.Edytor.Tools.UstawieniaForm Skroty(string makro)
        {
            FENLETEC.Edytor.Tools.UstawieniaForm form = new FENLETEC.Edytor.Tools.UstawieniaForm();
            form.Show();
            TreeView drzewo = (TreeView)form.Controls.Find("funcToKeyTreeView", true)[0];
            // Climbs from the tree view to its tab page and selects that tab; if the tree were on
            // no tab page, Parent would reach null and throw.
            Control c = drzewo;
            while (!(c is TabPage)) c = c.Parent;
            ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            // Nodes.Find matches node names over all levels; [0] throws if the macro has no node.
            drzewo.SelectedNode = drzewo.Nodes.Find(makro, true)[0];
            return form;
        }

        [Fact]
        public void AShortcutSetInTheSettingsFormIsBoundInWordAndSavedUntilDeleted()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fenletec_skroty");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            string savePath = RepertoriumConfiguration.SavePath;
            RepertoriumConfiguration.SavePath = dir;
            EdytorConfiguration.ReadConfiguration();
            EdytorConfiguration.Edytor.Baza = Db.Baza;
            EdytorConfiguration.WriteConfiguration();
            try
            {
                Word.Application app = new Word.Application();
                Connect connect = new Connect();
                Array custom = new object[0];
                connect.OnConnection(app, Extensibility.ext_ConnectMode.ext_cm_Startup, new Office.COMAddIn(), ref custom);
                connect.OnStartupComplete(ref custom);

                FENLETEC.Edytor.Tools.UstawieniaForm form = Skroty("AKT3KBInsertPerson");
                // Setting the key binds Alt+O in Word at once, before anything is saved.
                form.Controls.Find("keyTB", true)[0].Text = "O";
                ((Button)form.Controls.Find("setKeyBT", true)[0]).PerformClick();
                Assert.Equal("Alt+O", Assert.Single(app.KeyBindings.Cast<Word.KeyBinding>()).KeyString);
                // The configuration is reloaded from disk, so the assertion checks the saved
                // value, not the form's copy.
                form.SaveIni(false);
                EdytorConfiguration.ReadConfiguration();
                Assert.Equal("wdKeyO", EdytorConfiguration.Edytor.KeyBinds.Bindings.Find(k => k.VBCommand == "AKT3KBInsertPerson").Key);

                form = Skroty("AKT3KBInsertPerson");
                ((Button)form.Controls.Find("deleteKeyBT", true)[0]).PerformClick();
                Assert.Empty(app.KeyBindings);
                form.SaveIni(false);
                EdytorConfiguration.ReadConfiguration();
                // A deleted shortcut is saved as an empty key, not by removing the binding entry.
                Assert.Equal("", EdytorConfiguration.Edytor.KeyBinds.Bindings.Find(k => k.VBCommand == "AKT3KBInsertPerson").Key);
                connect.OnBeginShutdown(ref custom);
            }
            finally
            {
                RepertoriumConfiguration.SavePath = savePath;
            }
        }
    }
}
