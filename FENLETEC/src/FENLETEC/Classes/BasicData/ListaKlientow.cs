/*
 * Holds Klient objects in a typed CollectionBase list and either fills it from the database or
 * turns it into save queries. The three Create overloads differ only in their source: the whole
 * Klient table ordered by id_klienta, the archived clients joined to one czynnosc, or a reader the
 * caller already opened. Each one reads rows until the reader is exhausted, builds a Klient from
 * every row through Klient.Create and closes the reader. Save walks the list in order and gathers
 * each client's queries into one Queries batch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MySQLDriverCS;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.BasicData;

namespace FENLETEC.Classes.BasicData
{
    public sealed class ListaKlientow : System.Collections.CollectionBase
    {

        public Klient this[int index]
        {
            get { return (Klient)this.InnerList[index]; }
            // Assigning to an existing slot replaces it. When the index is out of range, the
            // exception is swallowed and Insert is tried instead. An index equal to Count
            // therefore appends, while a negative or larger index still throws from Insert.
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

        public int Add(Klient klient)
        {
            return List.Add(klient);
        }

        public void Remove(Klient klient)
        {
            List.Remove(klient);
        }

        public void Insert(int index, Klient klient)
        {
            List.Insert(index, klient);
        }

        public bool Contains(Klient klient)
        {
            return List.Contains(klient);
        }

        public override string ToString()
        {
            string info = "Lista klientów:\n\n";
            foreach (Klient k in this.InnerList)
            {
                info += k.ToString() + "\n\n";
            }
            return info;
        }

        /// <summary>
        /// Every client receives the same OstatnieId instance. Their queries are appended in list
        /// order, so the batch follows the order of the list.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(OstatnieId last)
        {
            FENLETEC.DataBase.Queries q = new FENLETEC.DataBase.Queries();
            foreach (Klient klient in this.InnerList)
            {
                q.AddRange(klient.Save(last));
            }
            return q;
        }

        public static ListaKlientow Create()
        {
            ListaKlientow l = new ListaKlientow();
            // Uses the same column list as the archive query in Create(long), so in both loaders
            // Klient.Create reads the same column layout whichever table is queried.
            MySQLDataReader reader = DataBaseEx.Query("SELECT id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja FROM Klient ORDER BY id_klienta");
            while (reader.Read())
            {
                l.Add(Klient.Create(reader));
            }
            reader.Close();
            return l;
        }

        public static ListaKlientow Create(long idCzynnosci)
        {
            try
            {
                ListaKlientow l = new ListaKlientow();

                // The deed's parties are its archived clients. The join through
                // Powiazanie_czynnosc_klient has no ORDER BY. Row order is
                // whatever the database returns, and a client linked twice to the czynnosc appears
                // twice.
                MySQLDataReader reader = DataBaseEx.Query("SELECT Klient_archiwum.id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja FROM Klient_archiwum INNER JOIN Powiazanie_czynnosc_klient USING(id_klienta) WHERE Powiazanie_czynnosc_klient.id_czynnosci='" + idCzynnosci.ToString() + "'");
                while (reader.Read())
                {
                    l.Add(Klient.Create(reader));
                }
                reader.Close();
                return l;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the given reader to its end and closes it, so the caller cannot read from it
        /// afterwards. Its rows must carry whatever columns Klient.Create reads.
        /// </summary>
        public static ListaKlientow Create(MySQLDataReader reader)
        {
            try
            {
                ListaKlientow l = new ListaKlientow();
                while (reader.Read())
                {
                    l.Add(Klient.Create(reader));
                }
                reader.Close();
                return l;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
