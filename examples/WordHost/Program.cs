// Example host: does Word's part for the add-in, on the Word stand-in of stubs/Office (Word is not here).
// It loads FENLETEC.Edytor.Connect as Word does, opens a document (a text file given on the command line,
// or an empty one), shows its text with the add-in's menu and a macros list, and unloads the add-in on close.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace WordHost
{
    public class HostForm : Form
    {
        private readonly Word.Application app;
        private readonly Office.COMAddIn addIn = new Office.COMAddIn();
        private readonly FENLETEC.Edytor.Connect connect = new FENLETEC.Edytor.Connect();
        private readonly MenuStrip menu = new MenuStrip();
        private readonly TextBox tekst = new TextBox();
        private Array custom = new object[0];

        public HostForm(Word.Application app, string plik)
        {
            this.app = app;
            Text = "WordHost";
            Width = 900;
            Height = 600;
            tekst.Multiline = true;
            tekst.ReadOnly = true;
            tekst.HideSelection = false;
            tekst.ScrollBars = ScrollBars.Vertical;
            tekst.Dock = DockStyle.Fill;
            tekst.MouseUp += delegate { Zaznacz(); };
            tekst.KeyUp += delegate { Zaznacz(); };
            tekst.DoubleClick += delegate { Zaznacz(); app.DoubleClick(); Pokaz(); };
            Controls.Add(tekst);
            Controls.Add(menu);
            MainMenuStrip = menu;
            menu.LayoutStyle = ToolStripLayoutStyle.Flow;

            connect.OnConnection(app, ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
            connect.OnStartupComplete(ref custom);
            if (plik == null)
            {
                plik = Path.GetTempFileName();
                File.WriteAllText(plik, "");
            }
            app.Documents.Open(plik);
            Pokaz();
        }

        /// <summary>Runs a command: a menu button, or a macro of the add-in's AKT3KBUtils.</summary>
        public void Wykonaj(Action polecenie)
        {
            Zaznacz();
            try { polecenie(); }
            catch (TargetInvocationException ex) { MessageBox.Show(ex.InnerException.Message, "WordHost"); }
            catch (Exception ex) { MessageBox.Show(ex.Message, "WordHost"); }
            Pokaz();
        }

        /// <summary>The add-in's macros, as Word's Macros dialog lists them.</summary>
        public MethodInfo[] Makra
        {
            get { return addIn.Object.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly); }
        }

        public void Makro(string nazwa)
        {
            Wykonaj(delegate { addIn.Object.GetType().GetMethod(nazwa).Invoke(addIn.Object, null); });
        }

        /// <summary>Shows the document's text, its selection and the add-in's command bar.</summary>
        public void Pokaz()
        {
            Word.Document doc = app.ActiveDocument;
            string t = doc.Content.Text;
            tekst.Text = t.Replace("\r", "\r\n");
            tekst.SelectionLength = 0; // under Mono, Select can come out empty while an old selection stands
            int start = app.Selection.Start, end = app.Selection.End;
            tekst.Select(start + Ile(t, start, '\r'), end - start + Ile(t, end, '\r') - Ile(t, start, '\r'));

            menu.Items.Clear();
            foreach (Office.CommandBar pasek in app.CommandBars)
                foreach (Office.CommandBarControl c in pasek.Controls)
                    menu.Items.Add(Pozycja(c));
            ToolStripMenuItem makra = new ToolStripMenuItem("Makra...");
            makra.Click += delegate { new MakraForm(this).ShowDialog(this); };
            menu.Items.Add(makra);
        }

        private ToolStripMenuItem Pozycja(Office.CommandBarControl c)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(c.Caption);
            item.Enabled = c.Enabled;
            Office.CommandBarPopup popup = c as Office.CommandBarPopup;
            if (popup != null)
                foreach (Office.CommandBarControl d in popup.Controls)
                    item.DropDownItems.Add(Pozycja(d));
            else
                item.Click += delegate { Wykonaj(c.Execute); };
            return item;
        }

        /// <summary>How many c stand in t before pozycja: the document ends a paragraph with "\r",
        /// the text box with "\r\n".</summary>
        private static int Ile(string t, int pozycja, char c)
        {
            int n = 0;
            for (int i = 0; i < pozycja && i < t.Length; i++)
                if (t[i] == c) n++;
            return n;
        }

        private void Zaznacz()
        {
            // Mono's SelectionLength counts 2 more for each line break selected; the selected text is exact.
            int start = tekst.SelectionStart, end = start + tekst.SelectedText.Length;
            app.Selection.SetRange(start - Ile(tekst.Text, start, '\n'), end - Ile(tekst.Text, end, '\n'));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            connect.OnBeginShutdown(ref custom);
            connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            base.OnFormClosed(e);
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.Run(new HostForm(new Word.Application(), args.Length > 0 ? args[0] : null));
        }
    }

    /// <summary>Word's Macros dialog: lists the add-in's macros and runs the chosen one.</summary>
    public class MakraForm : Form
    {
        public MakraForm(HostForm host)
        {
            Text = "Makra";
            ListBox lista = new ListBox();
            lista.Dock = DockStyle.Fill;
            foreach (MethodInfo m in host.Makra)
                lista.Items.Add(m.Name);
            Button uruchom = new Button();
            uruchom.Text = "Uruchom";
            uruchom.Dock = DockStyle.Bottom;
            uruchom.Click += delegate
            {
                if (lista.SelectedItem == null) return;
                Close();
                host.Makro((string)lista.SelectedItem);
            };
            lista.DoubleClick += delegate { uruchom.PerformClick(); };
            Controls.Add(lista);
            Controls.Add(uruchom);
        }
    }
}
