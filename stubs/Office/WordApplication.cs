// Stand-in for Word, not Word: the application (Microsoft.Office.Interop.Word) with its documents,
// command bars, key bindings and the events the add-in hooks. A host program raises the events of
// a user's double-click; opening and printing a document raise theirs as in Word.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdKey
    {
        wdKey0 = 48, wdKey1, wdKey2, wdKey3, wdKey4, wdKey5, wdKey6, wdKey7, wdKey8, wdKey9,
        wdKeyA = 65, wdKeyB, wdKeyC, wdKeyD, wdKeyE, wdKeyF, wdKeyG, wdKeyH, wdKeyI, wdKeyJ, wdKeyK, wdKeyL, wdKeyM,
        wdKeyN, wdKeyO, wdKeyP, wdKeyQ, wdKeyR, wdKeyS, wdKeyT, wdKeyU, wdKeyV, wdKeyW, wdKeyX, wdKeyY, wdKeyZ,
        wdKeyNumericAdd = 107, wdKeySemiColon = 186, wdKeyEquals = 187, wdKeyComma = 188, wdKeyHyphen = 189,
        wdKeyPeriod = 190, wdKeySlash = 191, wdKeyBackSingleQuote = 192, wdKeyOpenSquareBrace = 219,
        wdKeyCloseSquareBrace = 221, wdKeyAlt = 1024
    }
    public enum WdKeyCategory { wdKeyCategoryMacro = 2 }

    public delegate void ApplicationEvents4_DocumentOpenEventHandler(Document Doc);
    public delegate void ApplicationEvents4_DocumentChangeEventHandler();
    public delegate void ApplicationEvents4_WindowBeforeDoubleClickEventHandler(Selection Sel, ref bool Cancel);
    public delegate void ApplicationEvents4_DocumentBeforePrintEventHandler(Document Doc, ref bool Cancel);

    public interface ApplicationEvents4_Event
    {
        event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
        event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;
        event ApplicationEvents4_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;
        event ApplicationEvents4_DocumentBeforePrintEventHandler DocumentBeforePrint;
    }

    /// <summary>Holds the Application property, which C# does not let the class of that name declare.</summary>
    public abstract class _Application
    {
        internal _Application() { }
        public Application Application { get { return (Application)this; } }
    }

    public class Application : _Application, ApplicationEvents4_Event
    {
        private Document aktywny;

        public Application()
        {
            Documents = new Documents(this);
            CommandBars = new CommandBars("Text", "Spelling", "Lists");
            NormalTemplate = new Template();
        }

        public Documents Documents { get; private set; }
        public CommandBars CommandBars { get; private set; }
        public Template NormalTemplate { get; private set; }

        /// <summary>With no document open this throws, as Word does.</summary>
        public Document ActiveDocument
        {
            get
            {
                if (aktywny == null)
                    throw new COMException("This command is not available because no document is open.");
                return aktywny;
            }
            internal set { aktywny = value; }
        }

        public Selection Selection { get { return aktywny == null ? null : aktywny.Selection; } }

        /// <summary>The template whose key bindings KeyBindings shows and changes; Normal when unset.</summary>
        public object CustomizationContext { get; set; }

        public KeyBindings KeyBindings
        {
            get { return ((CustomizationContext as Template) ?? NormalTemplate).KeyBindings; }
        }

        /// <summary>The key code of a combination is the sum of the codes of its keys.</summary>
        public int BuildKeyCode(WdKey Arg1, ref object Arg2, ref object Arg3, ref object Arg4)
        {
            int kod = (int)Arg1;
            foreach (object k in new object[] { Arg2, Arg3, Arg4 })
                if (k is WdKey)
                    kod += (int)(WdKey)k;
            return kod;
        }

        public event ApplicationEvents4_DocumentOpenEventHandler DocumentOpen;
        public event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;
        public event ApplicationEvents4_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;
        public event ApplicationEvents4_DocumentBeforePrintEventHandler DocumentBeforePrint;

        /// <summary>The host's side of a double-click in the text (after it has set the selection);
        /// returns Cancel as the handlers left it.</summary>
        public bool DoubleClick()
        {
            bool cancel = false;
            if (WindowBeforeDoubleClick != null)
                WindowBeforeDoubleClick(Selection, ref cancel);
            return cancel;
        }

        internal void Aktywuj(Document d, bool otwarty)
        {
            aktywny = d;
            if (otwarty && DocumentOpen != null)
                DocumentOpen(d);
            if (DocumentChange != null)
                DocumentChange();
        }

        internal bool PrzedWydrukiem(Document d)
        {
            bool cancel = false;
            if (DocumentBeforePrint != null)
                DocumentBeforePrint(d, ref cancel);
            return cancel;
        }
    }

    public class Documents : IEnumerable
    {
        private readonly Application app;
        private readonly List<Document> lista = new List<Document>();

        internal Documents(Application app) { this.app = app; }

        public int Count { get { return lista.Count; } }

        /// <summary>A new empty document, made active: raises DocumentChange.</summary>
        public Document Add()
        {
            return Dodaj(new Document(app, "Dokument" + (lista.Count + 1), ""), false);
        }

        /// <summary>A document holding the text of a file, one line a paragraph, made active: raises
        /// DocumentOpen, then DocumentChange.</summary>
        public Document Open(string FileName)
        {
            return Dodaj(new Document(app, Path.GetFileName(FileName), File.ReadAllText(FileName)), true);
        }

        public IEnumerator GetEnumerator() { return lista.ToArray().GetEnumerator(); }

        private Document Dodaj(Document d, bool otwarty)
        {
            lista.Add(d);
            app.Aktywuj(d, otwarty);
            return d;
        }
    }

    /// <summary>Holds the key bindings; there is no template file, so Save keeps them in memory only.</summary>
    public class Template
    {
        internal Template() { KeyBindings = new KeyBindings(); }
        internal KeyBindings KeyBindings { get; private set; }
        public void Save() { }
    }

    public class KeyBindings : IEnumerable
    {
        internal readonly List<KeyBinding> Lista = new List<KeyBinding>();

        /// <summary>Binds the key code to the command; a binding the code had before is replaced.</summary>
        public KeyBinding Add(WdKeyCategory KeyCategory, string Command, int KeyCode, ref object KeyCode2, ref object CommandParameter)
        {
            Lista.RemoveAll(k => k.KeyCode == KeyCode);
            KeyBinding kb = new KeyBinding(this, KeyCategory, Command, KeyCode);
            Lista.Add(kb);
            return kb;
        }

        public int Count { get { return Lista.Count; } }

        public IEnumerator GetEnumerator() { return Lista.ToArray().GetEnumerator(); }
    }

    public class KeyBinding
    {
        private readonly KeyBindings wiazania;

        internal KeyBinding(KeyBindings wiazania, WdKeyCategory kategoria, string command, int kod)
        {
            this.wiazania = wiazania;
            KeyCategory = kategoria;
            Command = command;
            KeyCode = kod;
        }

        public WdKeyCategory KeyCategory { get; private set; }
        public string Command { get; private set; }
        public int KeyCode { get; private set; }

        /// <summary>For example "Alt+A".</summary>
        public string KeyString
        {
            get
            {
                int klawisz = KeyCode & ~(int)WdKey.wdKeyAlt;
                string nazwa = Enum.IsDefined(typeof(WdKey), klawisz) ? ((WdKey)klawisz).ToString().Substring(5) : klawisz.ToString();
                return (KeyCode & (int)WdKey.wdKeyAlt) != 0 ? "Alt+" + nazwa : nazwa;
            }
        }

        public void Clear() { wiazania.Lista.Remove(this); }
    }
}
