/*
 * Typed list of OsobaGIIF persons for one provider, loaded from the Osoba_GIIF table and saved as
 * one combined batch of queries in list order.
 */
using System;
using System.Collections.Generic;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.BasicData
{
    public sealed class ListaOsobGIIF : System.Collections.CollectionBase
    {
        public OsobaGIIF this[int index]
        {
            get
            {
                return (OsobaGIIF)this.InnerList[index];
            }
            set
            {
                // Assigning at an index the list does not yet hold falls back to Insert, so
                // setting index Count appends; indexes beyond Count still throw.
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
        public int Add(OsobaGIIF osoba)
        {
            return this.List.Add(osoba);
        }
        public void Remove(OsobaGIIF osoba)
        {
            this.List.Remove(osoba);
        }
        public void Insert(int index, OsobaGIIF osoba)
        {
            this.List.Insert(index, osoba);
        }

        public Queries Save()
        {
            // An empty list yields an empty Queries.
            Queries queries = new Queries();
            foreach (OsobaGIIF osoba in this.List)
            {
                queries.AddRange(osoba.Save());
            }
            return queries;
        }

        public static ListaOsobGIIF Create(Int64 idUslugodawcy)
        {
            ListaOsobGIIF lista = new ListaOsobGIIF();
            // The id is embedded in the query text as a quoted number; each row becomes one
            // person, in reader order.
            MySQLDataReader reader = DataBaseEx.Query("SELECT id_osoby, id_uslugodawcy, imie, nazwisko, stanowisko, telefon, faks, telefon_komorkowy, email FROM Osoba_GIIF WHERE id_uslugodawcy='"+idUslugodawcy.ToString()+"'");
            while (reader.Read())
            {
                lista.Add(OsobaGIIF.Create(reader));
            }
            reader.Close();
            return lista;
        }
    }
}
