/*
 * Fixed static table of identity document types, filled once by the static constructor. Each entry
 * starts with a two-character code. IndexOf looks up an entry by that code, while GetAt returns
 * the full text and GetNumerAt returns only the code at a position.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace FENLETEC.Classes.BasicData
{
    public sealed class RodzajeDokumentowTozsamosci
    {
        // VARIABLES
        // ---------
        private static StringCollection rodzaje;

        // METHODS
        // -------
        private RodzajeDokumentowTozsamosci()
        {
        }

        static RodzajeDokumentowTozsamosci()
        {
            rodzaje = new StringCollection();
            rodzaje.AddRange(new string[] {
                "DO - dowód osobisty",
                "PA - paszport",
                "DT - dowód tymczasowy",
                "KP - karta pobytu",
                "00 - inne"
            });
        }

        public static int IndexOf(string numer)
        {
            for (int i = 0; i < rodzaje.Count; i++)
            { 
                string rodzaj = rodzaje[i];
                // Compares only the first two characters, so "DO" gives 0 and "00" gives 4. An
                // unknown or null code throws.
                if (rodzaj.Remove(2, rodzaj.Length - 2) == numer)
                    return i;
            }
            throw new Exception("RodzajeDokumentowTozsamosci: Brak rodzaju dokumentu tożsamości o numerze - '" + numer + "'");
        }

        public static string GetAt(int index)
        {
            return rodzaje[index];
        }

        /// <summary>
        /// Keeps the first two characters, so index 1 gives "PA". An index out of range throws.
        /// </summary>
        public static string GetNumerAt(int index)
        {
            return rodzaje[index].Remove(2, rodzaje[index].Length - 2);
        }
    }
}
