using System.Collections.Generic;
using System.Drawing;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Pojedynczy wpis księgi drukowany w kolumnach; wpis, który nie zmieścił się na stronie,
    /// drukuje się dalej na następnej
    /// </summary>
    public abstract class Content
    {
        /// <summary>
        /// Szerokości kolumn
        /// </summary>
        public List<int> widths = new List<int>();

        /// <summary>
        /// Ile z każdej kolumny już wydrukowano; null przed pierwszym drukiem
        /// </summary>
        protected PrintedDataCollection printed;

        /// <summary>
        /// Czy wpis wydrukowano w całości
        /// </summary>
        protected bool whole = true;

        /// <summary>
        /// Czy rysować (false - tylko odmierza)
        /// </summary>
        public bool drukuj = true;

        public abstract PrintData Print(Graphics g, int x, int y, int width, int height, bool draw, bool odd);

        public abstract SizeF GetPrintSize(Graphics g, int height);
    }

    /// <summary>
    /// Wynik jednego kroku drukowania
    /// </summary>
    public class PrintData
    {
        public int Height;
        public SizeF PrintedSize;
        public bool IsWhole = true;
    }

    /// <summary>
    /// Postęp drukowania jednej kolumny
    /// </summary>
    public class PrintedData
    {
        public bool IsWhole;
        public long Characters;
        public int Lines;
    }

    public sealed class PrintedDataCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Indexer; ustawienie pozycji o indeksie Count dopisuje ją na końcu
        /// </summary>
        public PrintedData this[int index]
        {
            get { return (PrintedData)InnerList[index]; }
            set
            {
                if (index == InnerList.Count) InnerList.Add(value);
                else InnerList[index] = value;
            }
        }
    }
}
