// Stand-in for Word, not Word: Office's command bars and add-in object (Microsoft.Office.Core).
// Bars, popups and buttons are kept in lists and looked up by caption; Execute is a user's click.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }
    public enum MsoButtonStyle { msoButtonCaption = 2 }
    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    /// <summary>The host's handle of a loaded add-in; the add-in publishes its macros object in Object.</summary>
    public class COMAddIn
    {
        public object Object { get; set; }
    }

    public class CommandBars : IEnumerable
    {
        internal readonly List<CommandBar> Lista = new List<CommandBar>();

        internal CommandBars(params string[] wbudowane)
        {
            foreach (string n in wbudowane)
                Lista.Add(new CommandBar(this, n));
        }

        /// <summary>By name or 1-based number; an unknown name throws, as in Office.</summary>
        public CommandBar this[object Index]
        {
            get { return Szukaj(Lista, Index, b => b.Name); }
        }

        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar b = new CommandBar(this, Name as string ?? "Custom " + (Lista.Count + 1));
            Lista.Add(b);
            return b;
        }

        public int Count { get { return Lista.Count; } }

        public IEnumerator GetEnumerator() { return Lista.ToArray().GetEnumerator(); }

        internal static T Szukaj<T>(List<T> lista, object Index, Func<T, string> nazwa)
        {
            if (Index is int)
                return lista[(int)Index - 1];
            foreach (T t in lista)
                if (string.Equals(nazwa(t), Index as string, StringComparison.OrdinalIgnoreCase))
                    return t;
            throw new ArgumentException("No such command bar or control: " + Index);
        }
    }

    public class CommandBar
    {
        private readonly CommandBars pasy;

        internal CommandBar(CommandBars pasy, string name)
        {
            this.pasy = pasy;
            Name = name;
            Controls = new CommandBarControls(null);
        }

        public string Name { get; private set; }
        public bool Visible { get; set; }
        public CommandBarControls Controls { get; private set; }

        /// <summary>Deletes the bar with all its controls.</summary>
        public void Delete() { pasy.Lista.Remove(this); Controls.Usun(); }

        /// <summary>Back to the bar's built-in state, which in the stand-in has no controls.</summary>
        public void Reset() { Controls.Lista.Clear(); }
    }

    public class CommandBarControls : IEnumerable
    {
        internal readonly List<CommandBarControl> Lista = new List<CommandBarControl>();
        internal readonly CommandBarControl Wlasciciel;
        /// <summary>Set when the bar or popup holding these controls is deleted.</summary>
        internal bool Usuniete;

        internal CommandBarControls(CommandBarControl wlasciciel) { Wlasciciel = wlasciciel; }

        /// <summary>By caption or 1-based number; an unknown caption throws, as in Office.</summary>
        public CommandBarControl this[object Index]
        {
            get { return CommandBars.Szukaj(Lista, Index, c => c.Caption); }
        }

        /// <summary>A popup for msoControlPopup, a button otherwise; Before is a 1-based position.</summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarControl c;
            if (Type is MsoControlType && (MsoControlType)Type == MsoControlType.msoControlPopup)
                c = new CommandBarPopup();
            else
                c = new CommandBarButton();
            c.Rodzic = this;
            Lista.Insert(Before is int ? (int)Before - 1 : Lista.Count, c);
            return c;
        }

        public int Count { get { return Lista.Count; } }

        public IEnumerator GetEnumerator() { return Lista.ToArray().GetEnumerator(); }

        internal void Usun()
        {
            Usuniete = true;
            foreach (CommandBarControl c in Lista)
                if (c is CommandBarPopup)
                    ((CommandBarPopup)c).Controls.Usun();
        }
    }

    public class CommandBarControl
    {
        internal CommandBarControls Rodzic;

        public string Caption { get; set; }
        public string Tag { get; set; }
        public string OnAction { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }

        /// <summary>Removes the control (a popup with its controls) from its bar or popup; on a control
        /// already deleted, itself or with its bar or popup, it throws, as in Office.</summary>
        public void Delete(object Temporary)
        {
            if (Rodzic.Usuniete || !Rodzic.Lista.Remove(this))
                throw new System.Runtime.InteropServices.COMException("The object has been deleted.");
            if (this is CommandBarPopup)
                ((CommandBarPopup)this).Controls.Usun();
        }

        /// <summary>What a click does: a button raises Click while it and the popups above it are enabled.</summary>
        public virtual void Execute() { }

        internal bool Aktywny
        {
            get { return Enabled && (Rodzic.Wlasciciel == null || Rodzic.Wlasciciel.Aktywny); }
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        public MsoButtonStyle Style { get; set; }
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        public override void Execute()
        {
            bool cancelDefault = false;
            if (Aktywny && Click != null)
                Click(this, ref cancelDefault);
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        internal CommandBarPopup() { Controls = new CommandBarControls(this); }
        public CommandBarControls Controls { get; private set; }
    }
}
