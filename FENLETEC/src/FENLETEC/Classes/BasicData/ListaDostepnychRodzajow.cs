/*
 * Read-only catalogue of document types, loaded once by Create from the rodzaj table in id order.
 * Only Create can build or fill a list, because the constructors and the mutating methods are
 * private. Lookups by number or by name scan the list and throw when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using MySQLDriverCS;
using FENLETEC.Classes.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.BasicData
{
    public sealed class ListaDostepnychRodzajow : CollectionBase
    {
        // PROPERTIES
        // ----------
        public Rodzaj this[int index]
        {
            get { return (Rodzaj)InnerList[index]; }
        }

        // METHODS
        // -------
        private ListaDostepnychRodzajow()
        { 
        }

        private ListaDostepnychRodzajow(ListaDostepnychRodzajow list)
        {
            foreach (Rodzaj rodzaj in list)
                this.Add(new Rodzaj(rodzaj));
        }

        private int Add(Rodzaj rodzaj)
        {
            return List.Add(rodzaj);
        }

        private void Remove(Rodzaj rodzaj)
        {
            List.Remove(rodzaj);
        }

        private void Insert(int index, Rodzaj rodzaj)
        {
            List.Insert(index, rodzaj);
        }

        public bool Contains(Rodzaj rodzaj)
        {
            return List.Contains(rodzaj);
        }

        public override string ToString()
        {
            string s = "Lista dostępnych rodzajów:\n\n";
            foreach (Rodzaj rodzaj in InnerList)
                s += rodzaj.ToString() + "\n\n";
            return s;
        }

        /// <summary>
        /// Linear scan in which the first match wins on duplicate numbers. A missing number throws
        /// instead of returning null.
        /// </summary>
        public Rodzaj Get(long numer)
        {
            foreach (Rodzaj rodzaj in InnerList)
                if (rodzaj.Numer == numer)
                    return rodzaj;
            throw new Exception("ListaDostepnychRodzajow: Brak rodzaju o numerze '" + numer.ToString() + "'");
        }

        /// <summary>
        /// Exact, case-sensitive match on the name. The first match wins, and a missing name
        /// throws.
        /// </summary>
        public Rodzaj Get(string nazwa)
        {
            foreach (Rodzaj rodzaj in InnerList)
                if (rodzaj.Nazwa == nazwa)
                    return rodzaj;
            throw new Exception("ListaDostepnychRodzajow: Brak rodzaju o nazwie '" + nazwa + "'");
        }

        //STATIC METHODS
        //--------------

        public static ListaDostepnychRodzajow Create()
        {
            try
            {
                ListaDostepnychRodzajow list = new ListaDostepnychRodzajow();

                // Without a database object in BD.SBD no query is run, and two fixed active
                // entries with ids and numbers 1 and 2 are added.
                if (BD.SBD != null)
                {
                    MySQLDataReader reader = BD.SExQueryDR(
                        "SELECT id_rodzaju, numer, nazwa, status FROM rodzaj ORDER BY id_rodzaju");

                    // Each row becomes one Rodzaj, and the reader is closed only after the last
                    // row has been read.
                    while (reader.Read())
                        list.Add(Rodzaj.Create(reader));

                    reader.Close();
                }
                else
                {
                    list.Add(new Rodzaj(1, 1, "Stat test 1", StatusRodzaju.Typ.AKTYWNY, false));
                    list.Add(new Rodzaj(2, 2, "Stat test 2", StatusRodzaju.Typ.AKTYWNY, false));
                }

                return list;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
