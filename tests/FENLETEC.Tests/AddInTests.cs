using System;
using System.IO;
using FENLETEC.Classes.Configuration;
using FENLETEC.Edytor;
using Xunit;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Tests
{
    [Collection("db")]
    public class AddInTests
    {
        [Fact]
        public void TheAddInLoadsWithItsMenuDisabledWithoutAKeyRunsAMacroAndUnloads()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fenletec_addin");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            string savePath = RepertoriumConfiguration.SavePath;
            RepertoriumConfiguration.SavePath = dir;
            EdytorConfiguration.ReadConfiguration();
            EdytorConfiguration.Edytor.Baza = Db.Baza;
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

                Office.CommandBar pasek = app.CommandBars["AKT3"];
                Assert.False(pasek.Controls["Osoba"].Enabled);
                Assert.False(pasek.Controls["Notariusz"].Enabled);
                Office.CommandBarPopup parametry = (Office.CommandBarPopup)pasek.Controls["Parametry"];
                Assert.True(parametry.Enabled);
                Assert.True(parametry.Controls["Połączenie z bazą"].Enabled);
                Assert.False(parametry.Controls["Ustawienia"].Enabled);

                app.Selection.SetRange(15, 30);
                ((AKT3KBUtils)addIn.Object).AKT3KBSelectTytul();
                Assert.True(doc.Bookmarks.Exists("tytul"));
                foreach (Word.Bookmark b in doc.Bookmarks)
                    Assert.Equal("UMOWA DAROWIZNY", b.Range.Text);

                connect.OnBeginShutdown(ref custom);
                connect.OnDisconnection(Extensibility.ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
                Assert.ThrowsAny<Exception>(() => app.CommandBars["AKT3"]);
            }
            finally
            {
                RepertoriumConfiguration.SavePath = savePath;
            }
        }
    }
}
