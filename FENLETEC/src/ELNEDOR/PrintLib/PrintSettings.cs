/*
 * Holds print options as public fields whose defaults are an empty printer name and page numbering
 * switched on, starting at 1.
 */
namespace ELNEDOR.PrintLib
{
    using System.Drawing.Printing;
    
    public class PrintSettings
    {
        public PaperSource PaperSource;
        public PaperSize PaperSize;
        public bool Landscape;
        /// <summary>
        /// Left null until a caller assigns it, since the constructor sets only PaperSource.
        /// </summary>
        public System.Drawing.Printing.Margins Margins;
        public string PrinterSelected = "";
        public bool PageNumbers = true;
        public bool FirstEmpty;
        public int FirstPageNumber = 1;
        public BindType PageBind;
        
        public PrintSettings()
        {
            PaperSource = new PaperSource();
        }
    }
}
