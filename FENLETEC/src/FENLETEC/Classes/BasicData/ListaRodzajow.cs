/*
 * Keeps the kinds (Rodzaj) linked to one act as a typed list built on CollectionBase. Create loads
 * them either by joining the link table to the kind table for an act id, or by draining a reader
 * the caller has already opened. Save turns the list back into one query batch: it first deletes
 * the act's links, then appends each kind's own save queries. The copy constructor rebuilds every
 * element, so the copy holds new Rodzaj objects rather than the source's.
 */
using System;
using System.Collections;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.BasicData
{
    public sealed class ListaRodzajow : System.Collections.CollectionBase
    {
        public FENLETEC.Classes.DataBase.Rodzaj this[int index]
        {
            get { return ((FENLETEC.Classes.DataBase.Rodzaj)this.InnerList[index]); }
            // Assigning InnerList[index] throws when index equals Count, and the catch then
            // inserts, which appends. With three items, this[3] = x adds a fourth item, while
            // this[5] = x throws again, this time from Insert.
            set
            {
                try
                {
                    this.InnerList[index] = value;
                }
                catch
                {
                    this.InnerList.Insert(index, value);
                }
            }
        }

        public ListaRodzajow() { }

        /// <summary>
        /// Each source element goes through Rodzaj's copy constructor, so the two lists never share
        /// element objects.
        /// </summary>
        public ListaRodzajow(ListaRodzajow list)
        {
            foreach (FENLETEC.Classes.DataBase.Rodzaj rodzaj in list)
                this.Add(new FENLETEC.Classes.DataBase.Rodzaj(rodzaj));
        }

        public int Add(FENLETEC.Classes.DataBase.Rodzaj rodzaj)
        {
            return this.List.Add(rodzaj);
        }

        public void Remove(FENLETEC.Classes.DataBase.Rodzaj rodzaj)
        {
            this.List.Remove(rodzaj);
        }

        public void Insert(int index, FENLETEC.Classes.DataBase.Rodzaj rodzaj)
        {
            this.List.Insert(index, rodzaj);
        }

        public bool Contains(FENLETEC.Classes.DataBase.Rodzaj rodzaj)
        {
            return this.List.Contains(rodzaj);
        }

        public override string ToString()
        {
            string str = "Lista rodzajów:\n\n";
            foreach (FENLETEC.Classes.DataBase.Rodzaj rodzaj in this.InnerList)
                str += rodzaj.ToString() + "\n\n";
            return str;
        }
        /// <summary>
        /// The delete is queued first, so the batch starts with the act having no links and each
        /// kind's queries follow it in list order. An empty list yields a batch holding only the
        /// delete.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(long idCzynnosci)
        {
            FENLETEC.DataBase.Queries queries = new FENLETEC.DataBase.Queries();

            queries.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci='" + idCzynnosci.ToString() + "'");

            foreach (FENLETEC.Classes.DataBase.Rodzaj rodzaj in this.InnerList)
                queries.AddRange(rodzaj.Save(idCzynnosci));

            return queries;
        }
        public static ListaRodzajow Create(long idCzynnosci)
        {
            try
            {
                ListaRodzajow lista = new ListaRodzajow();
                // The act id goes into the WHERE clause as quoted text. Rows come back ordered by
                // id_rodzaju, and the list keeps that order.
                MySQLDataReader reader = DataBaseEx.Query("SELECT id_rodzaju, numer, nazwa, status, czy_nadrzedny " +
                                                          "FROM powiazanie_czynnosc_rodzaj INNER JOIN rodzaj USING(id_rodzaju) " +
                                                          "WHERE id_czynnosci='" + idCzynnosci.ToString() + "' " +
                                                          "ORDER BY id_rodzaju");

                while (reader.Read())
                    lista.Add(FENLETEC.Classes.DataBase.Rodzaj.Create(reader));

                reader.Close();
                 return lista;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Reads every remaining row of the caller's reader and then closes it, so the caller must
        /// not read from it afterwards.
        /// </summary>
        public static ListaRodzajow Create(MySQLDataReader reader)
        {
            try
            {
                ListaRodzajow lista = new ListaRodzajow();

                while (reader.Read())
                    lista.Add(FENLETEC.Classes.DataBase.Rodzaj.Create(reader));

                reader.Close();
                return lista;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
