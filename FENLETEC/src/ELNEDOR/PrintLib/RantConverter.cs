using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using ELNEDOR.PrintLib;

namespace ELNEDOR.PrintLib
{
	// Summary:
	//     Provides a type converter to convert Rant objects to and from other representations.
	public class RantConverter : ExpandableObjectConverter  
	{

        #region Methods

        // Summary:
        //     Converts the given object to another representation.
        //
        // Parameters:
        //   context:
        //     An object that provides a format context.
        //
        //   culture:
        //     An object that specifies the culture to represent the value.
        //
        //   value:
        //     The object to convert.
        //
        //   destinationType:
        //     The Type to convert the value to.
        //
        // Returns:
        //     An object that represents the converted value.
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only Rant to string is handled here. Fields go out as Left;Right;Top;Bottom, and
            // ConvertFrom reads them back by the same index order, so both must change together.
            // For example, Left=1, Right=2, Top=3, Bottom=4 gives "1;2;3;4".
            if (destinationType == typeof(string) && value is Rant)
            {
                Rant r = (Rant)value;
                // ToString and Convert.ToSingle both use the current culture, so a decimal comma
                // culture writes "1,5;2;3;4". That text parses back only under a culture with the
                // same decimal separator.
                return r.Left.ToString() + ";" + r.Right.ToString() + ";" + r.Top.ToString() + ";" + r.Bottom.ToString();
            }
            else
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        //
        // Summary:
        //     Returns whether this converter can convert an object of one type to the type of
        //     this converter.
        //
        // Parameters:
        //   context:
        //     An ITypeDescriptorContext that provides a format context.
        //
        //   sourceType:
        //     A Type that represents the type you want to convert from.
        //
        // Returns:
        //     true if the conversion can be performed; otherwise, false.
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepting string lets the property grid take typed text for the whole margin set.
            if(sourceType == typeof(string))
            {
                return true;
            }
            else
            {
                return base.CanConvertFrom(context, sourceType);
            }
        }
        //
        // Summary:
        //     Converts the specified object to the type of this converter.
        //
        // Parameters:
        //   context:
        //     The ITypeDescriptorContext that provides a format context.
        //
        //   culture:
        //     A CultureInfo that specifies the culture to represent the value.
        //
        //   value:
        //     The object to convert.
        //
        // Returns:
        //     An object that represents the converted value.
        //
        // Exceptions:
        //   System.FormatException:
        //     The conversion cannot be performed.
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if(value is string)
            {
                try
                {
                    // Fewer than four parts fails on indexing, a non-numeric part fails in
                    // ToSingle, and parts after the fourth are ignored.
                    string[] v = value.ToString().Split(';');
                    Rant r = new Rant();
                    r.Left = Convert.ToSingle(v[0]);
                    r.Right = Convert.ToSingle(v[1]);
                    r.Top = Convert.ToSingle(v[2]);
                    r.Bottom = Convert.ToSingle(v[3]);
                    return r;
                }
                catch(Exception ex)
                {
                    // Every parse failure reaches the caller as a FormatException that keeps the
                    // inner message.
                    throw new FormatException(ex.Message);
                }
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }
        #endregion

    }
}
