// Stand-in for Word, not Word: an in-memory document (Microsoft.Office.Interop.Word). Its text is
// a list of characters, each paragraph ended by "\r" which carries the paragraph's format; ranges,
// the selection and bookmarks follow every edit of the text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustify = 3 }
    public enum WdTabAlignment { wdAlignTabRight = 2 }
    public enum WdTabLeader { wdTabLeaderDashes = 2 }
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }
    public enum WdCollapseDirection { wdCollapseEnd = 0, wdCollapseStart = 1 }
    public enum WdColorIndex { wdAuto = 0, wdNoHighlight = 0, wdBlack = 1, wdBlue = 2, wdTurquoise = 3, wdBrightGreen = 4, wdPink = 5, wdRed = 6, wdYellow = 7, wdTeal = 10, wdGreen = 11, wdViolet = 12, wdDarkRed = 13, wdGray25 = 16 }

    internal class Znak
    {
        public char C;
        public bool Bold;
        public WdColorIndex Kolor, Tlo;
        public Akapit A;   // only on "\r"
    }

    internal class Akapit
    {
        public WdParagraphAlignment Wyrownanie;
        public float Wciecie;
        public List<TabStop> Tabulatory = new List<TabStop>();

        public Akapit Kopia()
        {
            return new Akapit { Wyrownanie = Wyrownanie, Wciecie = Wciecie, Tabulatory = new List<TabStop>(Tabulatory) };
        }
    }

    public class Document
    {
        internal readonly List<Znak> Znaki = new List<Znak>();
        private readonly List<WeakReference<Range>> zakresy = new List<WeakReference<Range>>();

        internal Document(Application app, string name, string text)
        {
            Application = app;
            Name = name;
            text = text.Replace("\r\n", "\r").Replace('\n', '\r');
            if (!text.EndsWith("\r"))
                text += "\r";
            foreach (char c in text)
                Znaki.Add(new Znak { C = c, A = c == '\r' ? new Akapit() : null });
            Bookmarks = new Bookmarks();
            Variables = new Variables();
            PageSetup = new PageSetup();
            Selection = new Selection(new Range(this, 0, 0));
        }

        public Application Application { get; private set; }
        public string Name { get; private set; }
        public Bookmarks Bookmarks { get; private set; }
        public Variables Variables { get; private set; }
        public PageSetup PageSetup { get; private set; }
        internal Selection Selection { get; private set; }

        public Range Content { get { return new Range(this, 0, Znaki.Count); } }

        /// <summary>Raises DocumentBeforePrint; the stand-in has no printer, so that is all.</summary>
        public void PrintOut() { Application.PrzedWydrukiem(this); }

        internal void Sledz(Range r) { zakresy.Add(new WeakReference<Range>(r)); }

        internal string Tekst(int s, int e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = s; i < e && i < Znaki.Count; i++)
                sb.Append(Znaki[i].C);
            return sb.ToString();
        }

        /// <summary>
        /// Replaces the characters s..e with t and moves every other range: text typed inside a
        /// range widens it, text before it shifts it. The last paragraph mark is never removed (text
        /// put after it gets a mark of its own), and a bookmark whose whole text is replaced goes,
        /// as in Word. Returns where t now starts.
        /// </summary>
        internal int Zmien(int s, int e, string t, Range self)
        {
            int n = Znaki.Count;
            s = Math.Min(s, n);
            e = Math.Max(s, Math.Min(e, s < n ? n - 1 : n));
            Akapit wzor = Znaki[Math.Min(KoniecAkapitu(e), n) - 1].A;
            // New text takes the bold of the first character it replaces, else of the one before it.
            bool bold = s < e ? Znaki[s].Bold : s > 0 && Znaki[s - 1].Bold;
            List<Znak> nowe = new List<Znak>();
            foreach (char c in t)
                nowe.Add(new Znak { C = c, Bold = bold, A = c == '\r' ? wzor.Kopia() : null });
            if (s < e)
                Bookmarks.UsunObjete(s, e);
            Znaki.RemoveRange(s, e - s);
            Znaki.InsertRange(s, nowe);
            if (Znaki[Znaki.Count - 1].A == null)
                Znaki.Add(new Znak { C = '\r', A = wzor.Kopia() });
            for (int i = zakresy.Count - 1; i >= 0; i--)
            {
                Range r;
                if (!zakresy[i].TryGetTarget(out r))
                    zakresy.RemoveAt(i);
                else if (r != self)
                    r.Przesun(s, e, t.Length);
            }
            return s;
        }

        internal int PoczatekAkapitu(int p)
        {
            p = Math.Min(p, Znaki.Count - 1);
            while (p > 0 && Znaki[p - 1].A == null)
                p--;
            return p;
        }

        internal int KoniecAkapitu(int p)
        {
            p = Math.Min(p, Znaki.Count - 1);
            while (Znaki[p].A == null)
                p++;
            return p + 1;
        }

        /// <summary>The formats of the paragraphs that the characters s..e touch.</summary>
        internal List<Akapit> Akapity(int s, int e)
        {
            List<Akapit> lista = new List<Akapit>();
            for (int i = Math.Min(s, Znaki.Count - 1); i < Znaki.Count; i++)
            {
                if (Znaki[i].A == null)
                    continue;
                lista.Add(Znaki[i].A);
                if (i >= e - 1)
                    break;
            }
            return lista;
        }
    }

    public class Range
    {
        internal readonly Document Doc;
        internal int start, end;

        internal Range(Document doc, int start, int end)
        {
            Doc = doc;
            this.start = start;
            this.end = end;
            doc.Sledz(this);
        }

        public int Start
        {
            get { return start; }
            set { start = value; end = Math.Max(start, end); }
        }

        public int End
        {
            get { return end; }
            set { end = value; start = Math.Min(start, end); }
        }

        /// <summary>Writing replaces the text; the range then spans the new text.</summary>
        public string Text
        {
            get { return Doc.Tekst(start, end); }
            set
            {
                start = Doc.Zmien(start, end, value, this);
                end = start + value.Length;
            }
        }

        /// <summary>An independent copy that follows edits as well.</summary>
        public Range Duplicate { get { return new Range(Doc, start, end); } }

        public void InsertBefore(string Text)
        {
            start = Doc.Zmien(start, start, Text, this);
            end += Text.Length;
        }

        public void InsertAfter(string Text)
        {
            Doc.Zmien(end, end, Text, this);
            end += Text.Length;
        }

        public void InsertParagraphAfter() { InsertAfter("\r"); }

        /// <summary>-1 when all of the text is bold, 0 when none is, 9999999 when mixed, as in Word.</summary>
        public int Bold
        {
            get
            {
                int ile = 0;
                for (int i = start; i < end; i++)
                    if (Doc.Znaki[i].Bold)
                        ile++;
                return ile == 0 ? 0 : ile == end - start ? -1 : 9999999;
            }
            set
            {
                for (int i = start; i < end; i++)
                    Doc.Znaki[i].Bold = value != 0;
            }
        }

        /// <summary>The highlight of the first character; writing sets every character.</summary>
        public WdColorIndex HighlightColorIndex
        {
            get { return start < Doc.Znaki.Count ? Doc.Znaki[start].Tlo : 0; }
            set { for (int i = start; i < end; i++) Doc.Znaki[i].Tlo = value; }
        }

        /// <summary>Moves the range onto Start..End.</summary>
        public void SetRange(int Start, int End)
        {
            start = Math.Max(0, Math.Min(Start, Doc.Znaki.Count));
            end = Math.Max(start, Math.Min(End, Doc.Znaki.Count));
        }

        public Font Font { get { return new Font(this); } }
        public ParagraphFormat ParagraphFormat { get { return new ParagraphFormat(this); } }
        public Paragraphs Paragraphs { get { return new Paragraphs(this); } }
        public Find Find { get { return new Find(this); } }

        internal void Przesun(int s, int e, int n)
        {
            int d = n - (e - s);
            start = start < s ? start : start >= e ? start + d : s;
            end = end <= s ? end : end >= e ? end + d : s + n;
            end = Math.Max(start, end);
        }
    }

    public class Selection
    {
        private readonly Range r;

        internal Selection(Range r) { this.r = r; }

        /// <summary>A new copy each time.</summary>
        public Range Range { get { return r.Duplicate; } }
        public int Start { get { return r.start; } }
        public int End { get { return r.end; } }

        /// <summary>With nothing selected, the character after the insertion point, as in Word.</summary>
        public string Text
        {
            get { return r.start == r.end ? r.Doc.Tekst(r.start, r.start + 1) : r.Text; }
            set { r.Text = value; }
        }

        public void SetRange(int Start, int End)
        {
            r.start = Math.Max(0, Math.Min(Start, r.Doc.Znaki.Count));
            r.end = Math.Max(r.start, Math.Min(End, r.Doc.Znaki.Count));
        }

        public void Collapse(ref object Direction)
        {
            if (Direction is WdCollapseDirection && (WdCollapseDirection)Direction == WdCollapseDirection.wdCollapseEnd)
                r.start = r.end;
            else
                r.end = r.start;
        }

        public void InsertAfter(string Text) { r.InsertAfter(Text); }
        public void InsertParagraphAfter() { r.InsertParagraphAfter(); }

        /// <summary>Replaces the selection and leaves the insertion point after the text.</summary>
        public void TypeText(string Text)
        {
            r.Text = Text;
            r.start = r.end;
        }

        public ParagraphFormat ParagraphFormat { get { return r.ParagraphFormat; } }
        public Paragraphs Paragraphs { get { return r.Paragraphs; } }

        public bool InRange(Range Range) { return Range.Start <= r.start && r.end <= Range.End; }
    }

    public class Font
    {
        private readonly Range r;
        internal Font(Range r) { this.r = r; }
        public int Bold { get { return r.Bold; } set { r.Bold = value; } }

        /// <summary>The colour of the first character; writing sets every character.</summary>
        public WdColorIndex ColorIndex
        {
            get { return r.start < r.Doc.Znaki.Count ? r.Doc.Znaki[r.start].Kolor : 0; }
            set { for (int i = r.start; i < r.end; i++) r.Doc.Znaki[i].Kolor = value; }
        }
    }

    /// <summary>Reads the first paragraph of its range; writing sets every paragraph of it.</summary>
    public class ParagraphFormat
    {
        private readonly Range r;
        internal ParagraphFormat(Range r) { this.r = r; }

        public WdParagraphAlignment Alignment
        {
            get { return Akapity[0].Wyrownanie; }
            set { foreach (Akapit a in Akapity) a.Wyrownanie = value; }
        }

        public float FirstLineIndent
        {
            get { return Akapity[0].Wciecie; }
            set { foreach (Akapit a in Akapity) a.Wciecie = value; }
        }

        private List<Akapit> Akapity { get { return r.Doc.Akapity(r.start, r.end); } }
    }

    public class Paragraphs
    {
        private readonly Range r;
        internal Paragraphs(Range r) { this.r = r; }

        /// <summary>A new empty paragraph before the given range, or with Missing after the last
        /// paragraph of this range (at the end of Content, the end of the document).</summary>
        public Paragraph Add(ref object Range)
        {
            Range przed = Range as Range;
            int p = przed != null ? r.Doc.PoczatekAkapitu(przed.Start) : r.Doc.KoniecAkapitu(Math.Max(r.start, r.end - 1));
            r.Doc.Zmien(p, p, "\r", null);
            return new Paragraph(new Range(r.Doc, p, p));
        }

        public TabStops TabStops { get { return new TabStops(r.Doc.Akapity(r.start, r.end)); } }
    }

    public class Paragraph
    {
        private readonly Range pozycja;
        internal Paragraph(Range pozycja) { this.pozycja = pozycja; }

        /// <summary>The whole paragraph, its "\r" included, as it stands now.</summary>
        public Range Range
        {
            get
            {
                Document d = pozycja.Doc;
                return new Range(d, d.PoczatekAkapitu(pozycja.start), d.KoniecAkapitu(pozycja.start));
            }
        }

        public ParagraphFormat Format { get { return new ParagraphFormat(Range); } }
    }

    public class TabStop
    {
        internal TabStop(float position, WdTabAlignment alignment, WdTabLeader leader)
        {
            Position = position;
            Alignment = alignment;
            Leader = leader;
        }

        public float Position { get; private set; }
        public WdTabAlignment Alignment { get; private set; }
        public WdTabLeader Leader { get; private set; }
    }

    /// <summary>The tab stops of the first paragraph; clearing and adding act on every paragraph.</summary>
    public class TabStops : IEnumerable
    {
        private readonly List<Akapit> akapity;
        internal TabStops(List<Akapit> akapity) { this.akapity = akapity; }

        public void ClearAll()
        {
            foreach (Akapit a in akapity)
                a.Tabulatory.Clear();
        }

        public TabStop Add(float Position, ref object Alignment, ref object Leader)
        {
            TabStop t = new TabStop(Position, Alignment is WdTabAlignment ? (WdTabAlignment)Alignment : 0, Leader is WdTabLeader ? (WdTabLeader)Leader : 0);
            foreach (Akapit a in akapity)
            {
                a.Tabulatory.RemoveAll(x => x.Position == Position);
                a.Tabulatory.Add(t);
                a.Tabulatory.Sort((x, y) => x.Position.CompareTo(y.Position));
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return akapity[0].Tabulatory.ToArray().GetEnumerator(); }
    }

    /// <summary>Size of the page in points: A4 with 2.5 cm margins until set.</summary>
    public class PageSetup
    {
        internal PageSetup() { }
        public float PageWidth { get; set; } = 595.3f;
        public float LeftMargin { get; set; } = 70.85f;
        public float RightMargin { get; set; } = 70.85f;
    }

    public class Replacement
    {
        internal Replacement() { }
        public string Text { get; set; }
        public void ClearFormatting() { }
    }

    /// <summary>Plain text search in its range; wildcards, formats and the other options are not kept.</summary>
    public class Find
    {
        private readonly Range r;
        internal Find(Range r) { this.r = r; Replacement = new Replacement(); }

        public string Text { get; set; }
        public Replacement Replacement { get; private set; }
        public void ClearFormatting() { }

        /// <summary>Without Replace the range moves onto the first match; with wdReplaceOne or
        /// wdReplaceAll the matches in the range are replaced. True when something was found.</summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            string szukany = FindText as string ?? Text;
            string nowy = ReplaceWith as string ?? Replacement.Text ?? "";
            StringComparison porownanie = MatchCase is bool && (bool)MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            WdReplace tryb = Replace is WdReplace ? (WdReplace)Replace : WdReplace.wdReplaceNone;
            bool znaleziony = false;
            int p = r.start;
            while (!string.IsNullOrEmpty(szukany))
            {
                int i = r.Doc.Tekst(p, r.end).IndexOf(szukany, porownanie);
                if (i < 0)
                    break;
                znaleziony = true;
                i += p;
                if (tryb == WdReplace.wdReplaceNone)
                {
                    r.start = i;
                    r.end = i + szukany.Length;
                    break;
                }
                r.Doc.Zmien(i, i + szukany.Length, nowy, null);
                p = i + nowy.Length;
                if (tryb == WdReplace.wdReplaceOne)
                    break;
            }
            return znaleziony;
        }
    }

    public class Bookmark
    {
        private readonly Bookmarks zakladki;
        internal readonly Range Zakres;

        internal Bookmark(Bookmarks zakladki, string name, Range zakres)
        {
            this.zakladki = zakladki;
            Name = name;
            Zakres = zakres;
        }

        public string Name { get; private set; }
        public Range Range { get { return Zakres.Duplicate; } }
        public void Delete() { zakladki.Lista.Remove(Name); }
    }

    /// <summary>Names are matched without regard to case and listed in alphabetical order, as in Word.</summary>
    public class Bookmarks : IEnumerable
    {
        internal readonly SortedDictionary<string, Bookmark> Lista = new SortedDictionary<string, Bookmark>(StringComparer.OrdinalIgnoreCase);

        internal Bookmarks() { }

        /// <summary>A bookmark of that name moves to the new range.</summary>
        public Bookmark Add(string Name, ref object Range)
        {
            Bookmark b = new Bookmark(this, Name, ((Range)Range).Duplicate);
            Lista[Name] = b;
            return b;
        }

        public bool Exists(string Name) { return Lista.ContainsKey(Name); }

        /// <summary>By name; an unknown name throws.</summary>
        public Bookmark get_Item(ref object Index)
        {
            Bookmark b;
            if (!Lista.TryGetValue((string)Index, out b))
                throw new COMException("The requested member of the collection does not exist.");
            return b;
        }

        public int Count { get { return Lista.Count; } }

        public IEnumerator GetEnumerator() { return new List<Bookmark>(Lista.Values).GetEnumerator(); }

        internal void UsunObjete(int s, int e)
        {
            foreach (Bookmark b in new List<Bookmark>(Lista.Values))
                if (s <= b.Zakres.start && b.Zakres.end <= e && b.Zakres.start < b.Zakres.end)
                    Lista.Remove(b.Name);
        }
    }

    public class Variable
    {
        private readonly Variables zmienne;
        private string wartosc;

        internal Variable(Variables zmienne, string name)
        {
            this.zmienne = zmienne;
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>An empty value is refused, as in Word.</summary>
        public string Value
        {
            get { return wartosc; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new COMException("A document variable cannot be empty.");
                wartosc = value;
            }
        }

        public void Delete() { zmienne.Lista.Remove(this); }
    }

    /// <summary>Document variables: named strings kept with the document. Enumeration goes over a
    /// copy, so a variable may be deleted while the list is read.</summary>
    public class Variables : IEnumerable
    {
        internal readonly List<Variable> Lista = new List<Variable>();

        internal Variables() { }

        /// <summary>A name already there throws; the caller checks first.</summary>
        public Variable Add(string Name, ref object Value)
        {
            if (Lista.Exists(v => v.Name == Name))
                throw new COMException("A document variable of this name exists.");
            Variable nowa = new Variable(this, Name);
            nowa.Value = Convert.ToString(Value);
            Lista.Add(nowa);
            return nowa;
        }

        /// <summary>By name; an unknown name throws.</summary>
        public Variable get_Item(ref object Index)
        {
            string name = (string)Index;
            Variable v = Lista.Find(x => x.Name == name);
            if (v == null)
                throw new COMException("The requested member of the collection does not exist.");
            return v;
        }

        public int Count { get { return Lista.Count; } }

        public IEnumerator GetEnumerator() { return Lista.ToArray().GetEnumerator(); }
    }
}
