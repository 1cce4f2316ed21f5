using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Grubości linii ramki bloku, osobno dla każdego boku
    /// </summary>
    [TypeConverter(typeof(RantConverter))]
    public class Rant
    {
        public float Left;
        public float Right;
        public float Top;
        public float Bottom;
    }

    public enum ChildrenArrangeType { Horizontall, Verticall }

    public enum PrintingPositionType { None, ConstSize, ConstPozition }

    public enum SquareType { Const, OnePage, PagesAB, AutoSizeY, TableData, RowData }

    /// <summary>
    /// Zszycie stron; None - bez marginesu na zszycie
    /// </summary>
    public enum BindType { None, Left }

    /// <summary>
    /// Nadaje nowym blokom nazwy, których nie używa żadne dziecko
    /// </summary>
    public interface ISupportUniqueName
    {
        string GetUniqueName();
        string GetName(string name, int index);
    }

    /// <summary>
    /// Blok, który oddaje dane strona po stronie
    /// </summary>
    public interface IPageableSquare
    {
        PrintSquare GetPage(Graphics g);
        PrintSquare[] GetPages(PrintSquare partnerB, Graphics g);
    }

    /// <summary>
    /// Lista dzieci bloku; dodane dziecko dostaje właściciela listy jako Parent
    /// </summary>
    public class PrintSquareList : CollectionBase
    {
        PrintSquare owner;

        public PrintSquareList()
        {
        }
        public PrintSquareList(PrintSquare owner)
        {
            this.owner = owner;
        }
        public PrintSquare this[int index]
        {
            get { return (PrintSquare)List[index]; }
            set { List[index] = value; }
        }
        public int Add(PrintSquare ps)
        {
            return List.Add(ps);
        }
        public void AddRange(PrintSquare[] ps)
        {
            foreach (PrintSquare p in ps) List.Add(p);
        }
        protected override void OnInsertComplete(int index, object value)
        {
            if (owner != null) ((PrintSquare)value).Parent = owner;
        }
    }
}
