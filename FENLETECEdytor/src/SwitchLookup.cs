/*
 * Holds one static map from string keys to integers, shared across the whole program.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

internal class SwitchLookup
{
    internal static Dictionary<string, int> Values;    
}
