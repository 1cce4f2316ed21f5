/*
 * Typed list of archive clients. It provides copy constructors, a text dump, a factory that drains
 * a data reader, and Save, which builds the query batch linking the clients to one action.
 */
using System;
using System.Collections;
using FENLETEC.Classes.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Strony czynnosci: klienci archiwalni powiazani z nia przez Powiazanie_czynnosc_klient.
    /// </summary>
    public sealed class ListaKlientowArchiwum : System.Collections.CollectionBase
    {
        public KlientArchiwum this[int index]
        {
            get { return (KlientArchiwum)this.InnerList[index]; }
            set { this.InnerList[index] = value; }
        }

        public ListaKlientowArchiwum()
        {
        }

        /// <summary>
        /// Each element is rebuilt through KlientArchiwum(k, same), so the new list holds new
        /// client objects and never shares the old ones.
        /// </summary>
        public ListaKlientowArchiwum(ListaKlientowArchiwum list, bool same)
        {
            foreach (KlientArchiwum k in list)
                this.Add(new KlientArchiwum(k, same));
        }

        /// <summary>
        /// Copying without the flag passes true.
        /// </summary>
        public ListaKlientowArchiwum(ListaKlientowArchiwum list) : this(list, true)
        {
        }

        public int Add(KlientArchiwum klient)
        {
            return List.Add(klient);
        }

        public bool Contains(KlientArchiwum klient)
        {
            return List.Contains(klient);
        }

        public override string ToString()
        {
            string info = "Lista klientów:\n\n";
            foreach (KlientArchiwum k in this.InnerList)
                info += k.ToString() + "\n\n";
            return info;
        }

        /// <summary>
        /// Zapisuje klientow i od nowa wiaze ich z czynnoscia, w kolejnosci listy.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(OstatnieId last, long idCzynnosci)
        {
            // The old links are deleted first, so clients dropped from the list lose their link.
            // An empty list yields only this delete, which clears every link of the action.
            FENLETEC.DataBase.Queries q = new FENLETEC.DataBase.Queries("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=@p0", idCzynnosci);
            foreach (KlientArchiwum klient in this.InnerList)
            {
                // Each client's own save queries are queued before its link row. The rows are
                // inserted in list order, and nothing runs until the caller executes the returned
                // batch.
                q.AddRange(klient.Save(last));
                q.Add("INSERT INTO Powiazanie_czynnosc_klient (id_czynnosci, id_klienta) VALUES (@p0,@p1)", idCzynnosci, klient.IdKlienta);
            }
            return q;
        }

        /// <summary>
        /// Czyta czytnik do konca i zamyka go.
        /// </summary>
        public static ListaKlientowArchiwum Create(MySQLDataReader reader)
        {
            ListaKlientowArchiwum l = new ListaKlientowArchiwum();
            // The reader is drained to the end and then closed, so the caller cannot reuse it. An
            // empty result gives an empty list.
            while (reader.Read())
                l.Add(KlientArchiwum.Create(reader));
            reader.Close();
            return l;
        }
    }
}
