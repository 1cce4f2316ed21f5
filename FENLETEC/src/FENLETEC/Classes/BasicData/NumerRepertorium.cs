/*
 * Keeps a repertory number together with its kind. Create parses the stored column text, and
 * ToString(true) rebuilds that text, so "Szablon12" round-trips while ToString(false) yields just
 * "12".
 */
using System;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Numer repertorium "N/RRRR" albo numer szablonu, zapisywany w bazie jako "SzablonN".
    /// </summary>
    public sealed class NumerRepertorium
    {
        public enum TypNumeruRepertorium
        {
            Podstawowy,
            Szablon
        };

        private const string Szablon = "Szablon";
        private TypNumeruRepertorium typ;
        private string numer;

        public TypNumeruRepertorium Typ { get { return this.typ; } }

        public NumerRepertorium() : this(TypNumeruRepertorium.Podstawowy, "") { }

        /// <summary>
        /// Copies both the kind and the number text.
        /// </summary>
        public NumerRepertorium(NumerRepertorium numer) : this(numer.typ, numer.numer) { }

        public NumerRepertorium(string numer) : this(TypNumeruRepertorium.Podstawowy, numer) { }

        public NumerRepertorium(TypNumeruRepertorium typ, string numer)
        {
            this.typ = typ;
            this.numer = numer;
        }

        /// <summary>
        /// Tekst z kolumny numer_repertorium; "Szablon12" daje szablon o numerze "12".
        /// </summary>
        public static NumerRepertorium Create(string numer)
        {
            // The comparison is case-sensitive, so "szablon12" stays an ordinary number with its
            // full text.
            if (numer.StartsWith(Szablon))
                return new NumerRepertorium(TypNumeruRepertorium.Szablon, numer.Substring(Szablon.Length));
            return new NumerRepertorium(numer);
        }

        /// <summary>
        /// Z typem (postac zapisywana w bazie) albo sam numer.
        /// </summary>
        public string ToString(bool zTypem)
        {
            if (zTypem && this.typ == TypNumeruRepertorium.Szablon)
                return Szablon + this.numer;
            return this.numer;
        }

        public override string ToString()
        {
            return this.ToString(true);
        }

        /// <summary>
        /// Counts the prefix too: a template "12" has Length 9, because "Szablon12" is measured.
        /// </summary>
        public int Length { get { return this.ToString().Length; } }

        public static implicit operator string(NumerRepertorium numer)
        {
            // A null object converts to null rather than throwing, so it can be passed where a
            // string column value is expected.
            return numer == null ? null : numer.ToString();
        }
    }
}
