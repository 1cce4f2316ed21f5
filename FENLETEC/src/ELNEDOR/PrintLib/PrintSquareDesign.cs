using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Rozwija blok wydruku w oknie właściwości
    /// </summary>
    public class PrintSquareConverter : ExpandableObjectConverter
    {
    }

    /// <summary>
    /// Rozwija stronę (OnePagePS, ABPagePS) w oknie właściwości
    /// </summary>
    public class OnePagePSConverter : ExpandableObjectConverter
    {
    }

    /// <summary>
    /// Edytor dzieci bloku; nowy blok dostaje nazwę od właściciela listy (ISupportUniqueName)
    /// </summary>
    public class PrintSquareCollectionEditor : CollectionEditor
    {
        public PrintSquareCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override Type[] CreateNewItemTypes()
        {
            return new Type[] { typeof(PrintSquare), typeof(AutoYPS), typeof(TableDataPS) };
        }

        protected override object CreateInstance(Type itemType)
        {
            PrintSquare ps = (PrintSquare)base.CreateInstance(itemType);
            ISupportUniqueName wlasciciel = Context == null ? null : Context.Instance as ISupportUniqueName;
            if (wlasciciel != null) ps.Name = wlasciciel.GetUniqueName();
            return ps;
        }
    }
}
