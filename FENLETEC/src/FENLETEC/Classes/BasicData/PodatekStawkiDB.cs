/*
 * Loads, saves and deletes rows of the podatek_stawki table for the PodatekStawkiDane object held
 * in Dane. It builds MySQL statement text and runs it through BD. Most single-record methods open
 * a connection from RepertoriumConfiguration and dispose it afterwards. Save(BD) instead works on
 * the caller's connection and leaves it open. PodatekStawkiDBLista pages rows into wrappers and
 * sends saves or deletes as one query batch; a delete is queued only for rates that CanDelete
 * clears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;
using FENLETEC.DataBase;
using FENLETEC.Classes.BasicData.Bazowe;
using FENLETEC.DB;
using FENLETEC.Classes.Configuration;
using System.Windows.Forms;

namespace FENLETEC.Classes.BasicData
{
    public class PodatekStawkiDaneDB:IDaneDBBase
    {
        /// <summary>
        /// The wrapped record that every query reads or writes; replacing it changes which row
        /// later calls touch.
        /// </summary>
        public PodatekStawkiDane Dane;

        #region Konstruktory
        /// <summary>
        /// Starts with IdStawki 0, so a Save before any Read inserts a new row.
        /// </summary>
        public PodatekStawkiDaneDB()
        {
            Dane = new PodatekStawkiDane();
        }

        /// <summary>
        /// Keeps the caller's object itself, so Read and Save change what the caller sees.
        /// </summary>
        public PodatekStawkiDaneDB(PodatekStawkiDane dane)
        {
            this.Dane = dane;
        }
        #endregion

        #region Read
        /// <summary>
        /// Builds query that selects data related with record
        /// </summary>
        /// <param name="idStawki"></param>
        /// <returns></returns>
        private string readQuery(long idStawki)
        {
                // Selects the five columns Read(DataRow) looks up by name; Read(long) uses only
                // the first row returned.
                return "SELECT id_stawki, stawka, nazwa_skr, nazwa, aktywna FROM podatek_stawki WHERE id_stawki='" + idStawki.ToString() + "'";
        }
        /// <summary>
        /// Reads data
        /// </summary>
        /// <param name="r"></param>
        public void Read(DataRow r)
        {
            // Values go through ToString first, so any column type whose text is an integer works;
            // a NULL in nazwa_skr or nazwa would fail the string casts.
            Dane.IdStawki = Convert.ToInt32(r["id_stawki"].ToString());
            Dane.Stawka = Convertions.DoubleMToR(r["stawka"].ToString());
            Dane.NazwaSkrocona = (string)r["nazwa_skr"];
            Dane.Nazwa = (string)r["nazwa"];
            // Only the exact text "Y" counts as active; "N", "y" or an empty value all give false.
            Dane.Aktywna = r["aktywna"].ToString() == "Y";
        }
        /// <summary>
        /// Reads data from database
        /// </summary>
        /// <param name="idStawki"></param>
        public void Read(long idStawki)
        {
            BD db = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);
            DataTable table = db.ExQueryDT(readQuery(idStawki));
            db.Dispose();
            // When no row matches, Dane keeps its earlier values and the caller gets no signal.
            if (table != null && table.Rows.Count > 0)
            {
                Read(table.Rows[0]);
            }
        }

        public void Read()
        {
            // An id of zero or below belongs to a record never saved, so there is nothing to
            // reload.
            if (Dane.IdStawki > 0)
            {
                Read(Dane.IdStawki);
            }
        }
        #endregion
        #region Save
        /// <summary>
        /// Builds update query
        /// </summary>
        /// <returns></returns>
        public string UpdateQuery()
        {
            // Rewrites every column, the id included with its own value, in the row matching
            // Dane.IdStawki.
            return
            "UPDATE podatek_stawki SET " +
            "id_stawki ='" + Dane.IdStawki.ToString() +
            "', stawka ='" + Convertions.ToStringMySql(Dane.Stawka) +
            "', nazwa_skr ='" + Convertions.StringToMysqlString(Dane.NazwaSkrocona) +
            "', nazwa ='" + Convertions.StringToMysqlString(Dane.Nazwa) +
            "', aktywna  ='" + (Dane.Aktywna ? "Y" : "N") +
            "' WHERE id_stawki='" + Dane.IdStawki.ToString() +
            "';";
        }
        /// <summary>
        /// Builds insert query
        /// </summary>
        /// <returns></returns>
        public string InsertQuery()
        {
            // VALUES has no column list, so the five values must follow the table's column order:
            // id_stawki, stawka, nazwa_skr, nazwa, aktywna. A new record sends id 0.
            return
            "INSERT INTO podatek_stawki VALUES ('" +
            Dane.IdStawki.ToString() + "','" +
            Convertions.ToStringMySql(Dane.Stawka) + "','" +
            Convertions.StringToMysqlString(Dane.NazwaSkrocona) + "','" +
            Convertions.StringToMysqlString(Dane.Nazwa) + "','" +
            (Dane.Aktywna ? "Y" : "N") +
            "');";
        }
        public string DeleteQuery()
        {
            return DeleteQuery(Dane.IdStawki);
        }
        /// <summary>
        /// Saves information from object in database
        /// </summary>
        /// <param name="db"></param>
        public int Save(BD db)
        {
            int _retStatus = -1; // -1 - nieudana operacja, 0 - update, 1 - insert
            // Returns -1 without touching the table when no usable connection is given; db stays
            // owned by the caller and is not disposed here.
            if (db == null || !db.Connected)
                return _retStatus;
            if (Dane.IdStawki > 0) // update
            {
                db.ExNonQuery("LOCK TABLE podatek_stawki WRITE;");
                db.ExNonQuery(UpdateQuery());
                db.ExNonQuery("UNLOCK TABLES;");
                _retStatus = 0;
            }
            else //insert
            {
                // Under MySQL's write lock no other session can insert between the INSERT and the
                // MAX lookup, so the highest id is the row just written.
                db.ExNonQuery("LOCK TABLE podatek_stawki WRITE;");
                db.ExNonQuery(InsertQuery());
                // Storing the new id means a second Save on this object updates instead of
                // inserting again; the (int) unboxing needs the scalar to be a boxed int.
                Dane.IdStawki = (int)db.ExQueryScalar("SELECT MAX(id_stawki) FROM podatek_stawki;");
                db.ExNonQuery("UNLOCK TABLES;");
                _retStatus = 1;
            }
            return _retStatus;
        }

        /// <summary>
        /// Saves information from object in database
        /// </summary>
        public int Save()
        {
            int _retStatus = -1; // -1 - nieudana operacja, 0 - update, 1 - insert
            // Same steps as Save(BD) on a connection it opens and disposes itself; Connected is
            // not tested, so the result is 0 or 1.
            BD db = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);
            if (Dane.IdStawki > 0) // update
            {
                db.ExNonQuery("LOCK TABLE podatek_stawki WRITE;");
                db.ExNonQuery(UpdateQuery());
                db.ExNonQuery("UNLOCK TABLES;");
                _retStatus = 0;
            }
            else //insert
            {
                db.ExNonQuery("LOCK TABLE podatek_stawki WRITE;");
                db.ExNonQuery(InsertQuery());
                Dane.IdStawki = (int)db.ExQueryScalar("SELECT MAX(id_stawki) FROM podatek_stawki;");
                db.ExNonQuery("UNLOCK TABLES;");
                _retStatus = 1;
            }
            db.Dispose();
            return _retStatus;
        }
        #endregion
        
        #region Delete

        /// <summary>
        /// Deletes data from database
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Uses BD's static helper and returns 1 whatever the statement affected; CanDelete is
            // not consulted here.
            BD.SExNonQuery( this.DeleteQuery());
            return 1;
        }

        /// <summary>
        /// Builds delete query
        /// </summary>
        /// <param name="idStawki"></param>
        /// <returns></returns>
        public static string DeleteQuery(long idStawki)
        {
                return "DELETE FROM podatek_stawki WHERE id_stawki ='" + idStawki.ToString() + "'";
        }
        /// <summary>
        /// Deletes data from database
        /// </summary>
        /// <param name="idStawki"></param>
        public static void Delete(long idStawki)
        {
            BD db = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);
            db.ExNonQuery(DeleteQuery(idStawki));
            db.Dispose();
        }

        /// <summary>
        /// Check if data can be deleted
        /// </summary>
        /// <returns></returns>
        public bool CanDelete()
        {
            BD db = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);
            string stringValue = db.ExQueryS(CanDeleteQuery());
            db.Dispose();
            // An empty result counts as no references and allows deletion; non-numeric text would
            // make Convert.ToInt32 throw.
            if (stringValue.Length > 0)
            {
                int count = Convert.ToInt32(stringValue);
                if (count > 0)
                    return false;
            }
            return true;
        }


        public Queries CanDeleteQuery()
        {
            // The statements must run in order on one session, because MySQL user variables such
            // as @a belong to the connection.
            Queries retVal = new Queries();
            // @a starts at 0, takes the count of powiazanie_czynnosc_faktura rows using this rate,
            // then adds the count from oplata. The last SELECT returns the total as column Count.
            // Example: 2 plus 3 gives 5, so CanDelete returns false.
            retVal.Add("SET @a:=0");
            retVal.Add("SELECT @a:=COUNT(*) FROM powiazanie_czynnosc_faktura WHERE id_stawki = " + this.Dane.idStawki);
            retVal.Add("SELECT @a:=@a +COUNT(*) Count FROM oplata WHERE id_stawki = " + this.Dane.idStawki);
            return retVal;
        }
        #endregion
    }

    /// <summary>
    /// Read appends pages of rows, while Save and Delete send one query batch covering all items.
    /// </summary>
    public class PodatekStawkiDBLista : List<PodatekStawkiDaneDB>
    {
        #region Constructors
        public PodatekStawkiDBLista()
            : base()
        { }

        public PodatekStawkiDBLista(List<PodatekStawkiDane> lista)
            : base()
        {
            foreach (PodatekStawkiDane v in lista)
            {
                this.Add(new PodatekStawkiDaneDB(v));
            }
        }
        #endregion
        #region CRUD
        
        /// <summary>
        /// Appends to any items already present rather than clearing first, and returns how many
        /// rows this call added.
        /// </summary>
        public int Read(int start, int count, bool tylkoAktywne)
        {
            string query = "SELECT id_stawki, stawka, nazwa_skr, nazwa, aktywna FROM podatek_stawki ";
            if (tylkoAktywne)
            {
                query += "WHERE aktywna = 'Y' ";
            }
            // LIMIT takes offset then row count: start 20, count 10 gives rows 21 to 30 in stawka
            // order. The id as second key keeps equal rates in a fixed order across pages.
            query +=            "ORDER BY stawka, id_stawki LIMIT " + start.ToString() + ", " + count.ToString() + ";";
            DataTable table = BD.SExQueryDT(query);
            int _added = 0;
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow r in table.Rows)
                {
                    PodatekStawkiDaneDB stawka = new PodatekStawkiDaneDB();
                    stawka.Read(r);
                    this.Add(stawka);
                    _added++;
                }
            }
            return _added;
        }

        public int Read(int start, int count, bool tylkoAktywne, int stawkaNieaktywna)
        {
            string query = "SELECT id_stawki, stawka, nazwa_skr, nazwa, aktywna FROM podatek_stawki ";
            if (tylkoAktywne)
            {
                // The given id passes even when inactive; with tylkoAktywne false there is no
                // WHERE clause and the id has no effect.
                query += "WHERE aktywna = 'Y' OR id_stawki = " + stawkaNieaktywna.ToString() + " ";
            }
            query += "ORDER BY stawka, id_stawki LIMIT " + start.ToString() + ", " + count.ToString() + ";";
            DataTable table = BD.SExQueryDT(query);
            int _added = 0;
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow r in table.Rows)
                {
                    PodatekStawkiDaneDB stawka = new PodatekStawkiDaneDB();
                    stawka.Read(r);
                    this.Add(stawka);
                    _added++;
                }
            }
            return _added;
        }
        /// <summary>
        /// Deletes data from database.
        /// </summary>
        public void Delete()
        {
            Queries qs = new Queries();
            foreach (PodatekStawkiDaneDB v in this)
            {
                // Each CanDelete opens its own connection, one round trip per item before the
                // batch.
                if (v.CanDelete())
                {
                    qs.Add(v.DeleteQuery());
                }
            }
            // Nothing is sent when no item passes; items that fail stay both in the list and in
            // the table.
            if (qs.Count > 0)
            {
                BD.SExNonQuery(qs);
            }
        }
        /// <summary>
        /// Saves data to database.
        /// </summary>
        public void Save()
        {
            if (this.Count > 0)
            {
                Queries qs = new Queries();
                foreach (PodatekStawkiDaneDB v in this)
                {
                    // Unlike single-record Save, the batch takes no table lock and reads back no
                    // new ids, so inserted items keep IdStawki 0.
                    if (v.Dane.idStawki > 0)
                    {
                        qs.Add(v.UpdateQuery());
                    }
                    else
                    {
                        qs.Add(v.InsertQuery());
                    }
                }
                BD.SExNonQuery(qs);
            }
        }
        #endregion 
    }
}
