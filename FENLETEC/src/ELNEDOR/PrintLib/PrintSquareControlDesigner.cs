using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ELNEDOR.PrintLib
{
	/// <summary>
	/// Zapewnia interakcyjne narzędzia projektowe w politykach projektowych usług
	/// dla wizualnych elementów kontrolnych.
	/// </summary>
	public class PrintSquareControlDesigner : ControlDesigner
	{
        /// <summary>
        /// Typed view of the control being designed; the cast throws if this designer is attached
        /// to anything other than a VisualDesignSquare.
        /// </summary>
        public new VisualDesignSquare Control
        {
             get
             {
                return (VisualDesignSquare)base.Control;
             }
                
        }

        public PrintSquareControlDesigner()
		{
        }
    }
}
