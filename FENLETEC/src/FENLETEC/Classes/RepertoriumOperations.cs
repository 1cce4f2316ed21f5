using System;
using System.Collections;
using System.Collections.Generic;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Lista czynnosci repertorium pod starsza nazwa (ListaCzynnosciRepertorium): wyszukiwanie po
    /// numerze repertorium i czynnosci GIIF danego dnia.
    /// </summary>
    public abstract class RepertoriumOperations : CollectionBase
    {
        /// <summary>
        /// Czynnosc o danym numerze repertorium albo null.
        /// </summary>
        public RepertoriumOperationData this[string numerRepertorium]
        {
            get
            {
                foreach (RepertoriumOperationData o in this.InnerList)
                    if (o.Data.NumerRepertorium.ToString() == numerRepertorium)
                        return o;
                return null;
            }
        }

        public void Remove(RepertoriumOperationData operacja)
        {
            List.Remove(operacja);
        }

        /// <summary>
        /// Czynnosci dnia, ktorych suma wartosci przedmiotu osiaga prog karty transakcji (w euro,
        /// po kursie z kurs_euro tego dnia); z bezKarty tylko te bez karty transakcji.
        /// </summary>
        public static RepertoriumOperations CreateGIIFOperations(bool bezKarty, DateTime dzien)
        {
            List<long> ids = new List<long>();
            MySQLDriverCS.MySQLDataReader r = DataBaseEx.Query("SELECT czynnosc.id_czynnosci FROM czynnosc " +
                "INNER JOIN oplata USING(id_czynnosci) INNER JOIN kurs_euro ON czynnosc.data = kurs_euro.data " +
                "LEFT JOIN karta_transakcji ON czynnosc.id_czynnosci = karta_transakcji.id_czynnosci " +
                "WHERE czynnosc.data=@p0 AND (czynnosc.status='DZISIEJSZY' OR czynnosc.status='ARCHIWUM')" +
                (bezKarty ? " AND karta_transakcji.id_czynnosci IS NULL" : "") +
                " GROUP BY czynnosc.id_czynnosci HAVING SUM(wartosc_przedmiotu) >= @p1*MAX(kurs_euro.wartosc) ORDER BY czynnosc.id_czynnosci",
                dzien.Date, RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu);
            while (r.Read())
                ids.Add(Convert.ToInt64(r["id_czynnosci"].ToString()));
            r.Close();
            return ListaCzynnosciRepertorium.CreateFrom(ids);
        }
    }

    /// <summary>
    /// Grupy czynnosci dnia: kazda czynnosc z jej wypisami.
    /// </summary>
    public sealed class RepertoriumGroups : CollectionBase
    {
        public int Add(OperationGroupData grupa)
        {
            return List.Add(grupa);
        }

        /// <summary>
        /// Czynnosci dnia (bez tych, ktore sa wypisami innych) z ich wypisami, w kolejnosci id.
        /// </summary>
        public static RepertoriumGroups Create(DateTime dzien)
        {
            RepertoriumGroups grupy = new RepertoriumGroups();
            MySQLDriverCS.MySQLDataReader r = DataBaseEx.Query("SELECT id_czynnosci FROM czynnosc WHERE data=@p0" +
                " AND (status='DZISIEJSZY' OR status='ARCHIWUM') AND id_czynnosci NOT IN (SELECT id_wypisu FROM powiazanie_czynnosc_wypis) ORDER BY id_czynnosci", dzien.Date);
            while (r.Read())
            {
                CzynnoscRepertoriumZWypisami c = CzynnoscRepertoriumZWypisami.Create(Convert.ToInt64(r["id_czynnosci"].ToString()));
                c.InitWypisy();
                grupy.Add(c);
            }
            r.Close();
            return grupy;
        }
    }
}
