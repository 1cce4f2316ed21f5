/*
 * Tax-rate record with id, rate, short name, name and active flag, kept in public fields behind
 * matching properties, with a shallow clone and a display string.
 */
using System;
using FENLETEC.Classes.BasicData.Bazowe;
using FENLETEC.DB;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Classes.BasicData
{
    public class PodatekStawkiDane : DaneBase
    {
        #region Properties

        /// <summary>
        /// Public fields are also used directly, as idStawki is in the DB wrapper's queries, so the
        /// properties add no checks.
        /// </summary>
        public int idStawki;
        public double stawka;
        public string nazwaSkrocona;
        public string nazwa;
        public bool aktywna;

        public int IdStawki
        {
            get { return idStawki; }
            set { idStawki = value; }
        }
        public double Stawka
        {
            get { return stawka; }
            set { stawka = value; }
        }
        public string NazwaSkrocona
        {
            get { return nazwaSkrocona; }
            set { nazwaSkrocona = value; }
        }
        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }
        public bool Aktywna
        {
            get { return aktywna; }
            set { aktywna = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public PodatekStawkiDane()
            : this(0, 0, "", "", false)
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="stawka"></param>
        /// <param name="nazwaSkr"></param>
        /// <param name="nazwa"></param>
        /// <param name="aktywna"></param>
        public PodatekStawkiDane(int id, double stawka, string nazwaSkr, string nazwa, bool aktywna)
        {
            // An id of 0, as the default constructor sets, marks a record that Save will insert.
            IdStawki = id;
            Stawka = stawka;
            NazwaSkrocona = nazwaSkr;
            Nazwa = nazwa;
            Aktywna = aktywna;
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Hides DaneBase.Clone with new instead of overriding it, so a call through DaneBase or
        /// ICloneable runs the base method; both make the same shallow copy.
        /// </summary>
        public new object Clone()
        {
            return base.MemberwiseClone();
        }
        #endregion

        public override string ToString()
        {
            // Example: Nazwa "VAT", Stawka 23, NazwaSkrocona "A" give "VAT(23% A)"; the double is
            // formatted with the current culture.
            return Nazwa + "(" + Stawka + "% " + NazwaSkrocona + ")";
        }
    }
}
