/*
 * Holds one row of the rodzaj catalogue: Create builds it from the current reader row, and Save
 * turns it into an insert that links it to one activity. Identity is the id alone, so Equals and
 * GetHashCode ignore the name, status and czyNadrzedny flag. The flag is the only value that can
 * change after construction.
 */
using System;
using FENLETEC.Classes.BasicData;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Rodzaj (numer statystyczny) czynnosci z tabeli rodzaj; przy czynnosci niesie tez znacznik
    /// rodzaju nadrzednego z Powiazanie_czynnosc_rodzaj.
    /// </summary>
    public sealed class Rodzaj
    {
        private long id;
        private long numer;
        private string nazwa;
        private StatusRodzaju.Typ status;
        private bool czyNadrzedny;

        public long IdRodzaju { get { return this.id; } }
        public long Numer { get { return this.numer; } }
        public string Nazwa { get { return this.nazwa; } }
        public StatusRodzaju.Typ Status { get { return this.status; } }
        public bool CzyNadrzedny { get { return this.czyNadrzedny; } set { this.czyNadrzedny = value; } }

        public Rodzaj(long id, long numer, string nazwa, StatusRodzaju.Typ status, bool czyNadrzedny)
        {
            this.id = id;
            this.numer = numer;
            this.nazwa = nazwa;
            this.status = status;
            this.czyNadrzedny = czyNadrzedny;
        }

        /// <summary>
        /// Copies every field, so setting CzyNadrzedny on the copy leaves the source unchanged.
        /// </summary>
        public Rodzaj(Rodzaj rodzaj) : this(rodzaj.id, rodzaj.numer, rodzaj.nazwa, rodzaj.status, rodzaj.czyNadrzedny) { }

        public override bool Equals(object obj)
        {
            // Two objects with the same id are equal even when their flags differ, so Contains or
            // Remove on a list matches by id only.
            return obj is Rodzaj && ((Rodzaj)obj).id == this.id;
        }

        public override int GetHashCode()
        {
            return this.id.GetHashCode();
        }

        public override string ToString()
        {
            return "Id rodzaju: " + this.id.ToString() + "\nNumer: " + this.numer.ToString() + "\nNazwa: " + this.nazwa + "\nStatus: " + this.status + "\nNadrzędny: " + this.czyNadrzedny;
        }

        /// <summary>
        /// Wiaze rodzaj z czynnoscia; stare powiazania usuwa ListaRodzajow.Save.
        /// </summary>
        public Queries Save(long idCzynnosci)
        {
            // The values fill @p0, @p1 and @p2 in order, and the flag is stored as 1 or 0. This
            // only builds the query and does not run it.
            return new Queries("INSERT INTO Powiazanie_czynnosc_rodzaj (id_czynnosci, id_rodzaju, czy_nadrzedny) VALUES (@p0,@p1,@p2)",
                idCzynnosci, this.id, this.czyNadrzedny ? 1 : 0);
        }

        /// <summary>
        /// Czyta biezacy wiersz; katalog rodzajow nie ma kolumny czy_nadrzedny i daje false.
        /// </summary>
        public static Rodzaj Create(MySQLDriverCS.MySQLDataReader reader)
        {
            bool czyNadrzedny = false;
            try
            {
                // If reading the column throws ArgumentException, the empty catch below keeps the
                // flag false. Other exceptions still leave Create.
                czyNadrzedny = Convert.ToBoolean(reader["czy_nadrzedny"]);
            }
            catch (ArgumentException)
            {
            }
            // Each id and number is parsed from its text form, so a value that does not parse
            // makes Create throw.
            return new Rodzaj(
                Convert.ToInt64(reader["id_rodzaju"].ToString()),
                Convert.ToInt64(reader["numer"].ToString()),
                reader["nazwa"].ToString(),
                StatusRodzaju.Create(reader["status"].ToString()),
                czyNadrzedny);
        }
    }
}
