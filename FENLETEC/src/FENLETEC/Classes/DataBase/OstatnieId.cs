/*
 * Holds the single row of Ostatnie_id counters (last used ids, document numbers and the repertory
 * date) and guards changes to them with a database transaction. Load starts the transaction and
 * reads the row FOR UPDATE; the Update and Decrease methods change only the in-memory values and
 * throw unless that lock is held. Save writes every counter and commits, while Abort and Dispose
 * commit without writing. The required order is therefore load, update, then Save or Abort. Copies
 * and CurrentData results start unlocked, so their counters can be read but not advanced until
 * Load runs.
 */
using System;
using System.Data;

namespace FENLETEC.Classes.DataBase
{
    public sealed partial class OstatnieId: IDisposable
    {
        private Int64 czynnosc;
        /// <summary>
        /// Like every property here, the setter skips the lock check that the Update methods make,
        /// so values set this way reach the table only if a locked instance later calls Save.
        /// </summary>
        public Int64 IdCzynnosci
        {
            get
            {
                return this.czynnosc;
            }
            set
            {
                this.czynnosc = value;
            }
        }
        private Int64 oplata;
        public Int64 IdOplaty
        {
            get
            {
                return this.oplata;
            }
            set
            {
                this.oplata = value;
            }
        }
        private Int64 klient;
        public Int64 IdKlienta
        {
            get
            {
                return this.klient;
            }
            set
            {
                this.klient = value;
            }
        }
        private Int64 klientArchiwum;
        public Int64 IdKlientaArchiwum
        {
            get
            {
                return this.klientArchiwum;
            }
            set
            {
                this.klientArchiwum = value;
            }
        }
        private Int64 klientKasa;
        public Int64 IdKlientaKasy
        {
            get
            {
                return this.klientKasa;
            }
            set
            {
                this.klientKasa = value;
            }
        }
        private Int64 xtbKlient;
        public Int64 IdXTBKlienta
        {
            get
            {
                return this.xtbKlient;
            }
            set
            {
                this.xtbKlient = value;
            }
        }
        private Int64 zalacznik;
        public Int64 IdZalacznika
        {
            get
            {
                return this.zalacznik;
            }
            set
            {
                this.zalacznik = value;
            }
        }
        private Int64 repertorium;
        public Int64 NumerRepertorium
        {
            get
            {
                return this.repertorium;
            }
            set
            {
                this.repertorium = value;
            }
        }
        private Int64 akt;
        public Int64 NumerAktu
        {
            get
            {
                return this.akt;
            }
            set
            {
                this.akt = value;
            }
        }
        private Int64 faktura;
        public Int64 NumerFaktury
        {
            get
            {
                return this.faktura;
            }
            set
            {
                this.faktura = value;
            }
        }
        private Int64 idKarty;
        public Int64 IdKarty
        {
            get
            {
                return this.idKarty;
            }
            set
            {
                this.idKarty = value;
            }
        }
        private Int64 rodzina;
        public Int64 RodzinaOplat
        {
            get
            {
                return this.rodzina;
            }
            set
            {
                this.rodzina = value;
            }
        }
        private DateTime data;
        /// <summary>
        /// Date the repertory counters belong to; UpdateDataRepertorium advances it and resets
        /// three numbers at a year change.
        /// </summary>
        public DateTime DataRepertorium
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }
        /// <summary>
        /// Set by LockTable, which starts a transaction in which Load reads the row FOR UPDATE, so
        /// another session's Load waits until UnlockTable commits it in Save or Abort.
        /// </summary>
        private bool locked;

        /// <summary>
        /// Loads at once, so a new instance already holds the lock and must be ended with Save,
        /// Abort or Dispose.
        /// </summary>
        public OstatnieId()
            : this(true)
        {
        }
        /// <summary>
        /// Every counter starts at 1 and the date at now; these values remain when load is false or
        /// Load finds no row.
        /// </summary>
        public OstatnieId(bool load)
            : this(1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, DateTime.Now, load)
        {
        }
        public OstatnieId(Int64 czynnosc, Int64 oplata, Int64 klient, Int64 klientArchiwum, Int64 klientKasa, Int64 xtbKlient, Int64 zalacznik, Int64 repertorium, Int64 akt, Int64 faktura, Int64 idKarty, Int64 rodzina, DateTime data)
            : this(czynnosc, oplata, klient, klientArchiwum, klientKasa, xtbKlient, zalacznik, repertorium, akt, faktura, idKarty, rodzina, data, true)
        {
        }
        public OstatnieId(Int64 czynnosc, Int64 oplata, Int64 klient, Int64 klientArchiwum, Int64 klientKasa, Int64 xtbKlient, Int64 zalacznik, Int64 repertorium, Int64 akt, Int64 faktura, Int64 idKarty, Int64 rodzina, DateTime data, bool load)
        {
            this.czynnosc = czynnosc;
            this.oplata = oplata;
            this.klient = klient;
            this.klientArchiwum = klientArchiwum;
            this.klientKasa = klientKasa;
            this.xtbKlient = xtbKlient;
            this.zalacznik = zalacznik;
            this.repertorium = repertorium;
            this.akt = akt;
            this.faktura = faktura;
            this.idKarty = idKarty;
            this.rodzina = rodzina;
            this.data = data;
            // Cleared before Load so LockTable opens a fresh transaction.
            this.locked = false;
            if (load)
            {
                this.Load();
            }
        }

        /// <summary>
        /// Copies the values without loading, so the copy is unlocked and its Update methods and
        /// Save throw until Load is called; the source keeps its own lock.
        /// </summary>
        public OstatnieId(OstatnieId last)
            : this(last.czynnosc, last.oplata, last.klient, last.klientArchiwum, last.klientKasa, last.xtbKlient, last.zalacznik, last.repertorium, last.akt, last.faktura, last.idKarty, last.rodzina, last.data, false)
        {
        }

        /// <summary>
        /// The finalizer runs Abort, which commits without writing the counters, so an abandoned
        /// instance never writes its counters back.
        /// </summary>
        ~OstatnieId()
        {
            this.Dispose();
        }

        #region IDisposable Members

        /// <summary>
        /// Commits any open transaction without writing counters; once unlocked, further calls,
        /// including the one from the finalizer, do nothing.
        /// </summary>
        public void Dispose()
        {
            this.Abort();
        }

        #endregion

        /// <summary>
        /// Each Update method throws unless Load's transaction is open, then changes only the
        /// in-memory value; nothing reaches the table before Save.
        /// </summary>
        public void UpdateIdCzynnosci()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.czynnosc++;
        }

        public void UpdateIdOplaty()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.oplata++;
        }

        public void UpdateIdKlienta()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.klient++;
        }

        public void UpdateIdKlientaArchiwum()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.klientArchiwum++;
        }

        public void UpdateIdKlientaKasy()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.klientKasa++;
        }

        public void UpdateIdXTBKlienta()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.xtbKlient++;
        }

        public void UpdateIdZalacznika()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.zalacznik++;
        }

        public void UpdateNumerRepertorium()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.repertorium++;
        }

        public void UpdateNumerAktu()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.akt++;
        }

        public void UpdateNumerFaktury()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.faktura++;
        }

        /// <summary>
        /// No lower bound: from 1 it goes to 0 and then below.
        /// </summary>
        public void DecreaseNumerFaktury()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.faktura--;
        }

        public void UpdateIdKarty()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.idKarty++;
        }

        public void UpdateRodzinaOplat()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.rodzina++;
        }

        /// <summary>
        /// Advances the repertory date by one day and needs the lock like the other updates.
        /// </summary>
        public void UpdateDataRepertorium()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            DateTime old = this.data;
            this.data = this.data.AddDays(1);
            // Moving from the last day of a year to the first of the next resets repertory, act
            // and invoice numbers to 1; the other counters carry on.
            if (old.Year < this.data.Year)
            {
                this.repertorium = 1;
                this.akt = 1;
                this.faktura = 1;
            }
        }

        /// <summary>
        /// Reads the counters inside the transaction LockTable opens, so the FOR UPDATE row lock
        /// lasts until Save or Abort commits; calling Load again while locked reuses that
        /// transaction and rereads the row.
        /// </summary>
        public void Load()
        {
            try
            {
                this.LockTable();
                DataTable dt = DB.BD.SExQueryDT("SELECT id_czynnosci, id_oplaty, id_klienta, id_klienta_archiwum, id_klienta_kasy, id_xtb_klienta, id_zalacznika, numer_repertorium, numer_aktu, numer_faktury, id_karty, rodzina_oplat, data_repertorium FROM Ostatnie_id FOR UPDATE");
                // Only the first row is read; with no row the current values stay, but the
                // transaction remains open.
                if (dt.Rows.Count > 0)
                {
                    // Each value goes through its string form, so a NULL or non-numeric column
                    // throws here.
                    this.czynnosc = Convert.ToInt64(dt.Rows[0]["id_czynnosci"].ToString());
                    this.oplata = Convert.ToInt64(dt.Rows[0]["id_oplaty"].ToString());
                    this.klient = Convert.ToInt64(dt.Rows[0]["id_klienta"].ToString());
                    this.klientArchiwum = Convert.ToInt64(dt.Rows[0]["id_klienta_archiwum"].ToString());
                    this.klientKasa = Convert.ToInt64(dt.Rows[0]["id_klienta_kasy"].ToString());
                    this.xtbKlient = Convert.ToInt64(dt.Rows[0]["id_xtb_klienta"].ToString());
                    this.zalacznik = Convert.ToInt64(dt.Rows[0]["id_zalacznika"].ToString());
                    this.repertorium = Convert.ToInt64(dt.Rows[0]["numer_repertorium"].ToString());
                    this.akt = Convert.ToInt64(dt.Rows[0]["numer_aktu"].ToString());
                    this.faktura = Convert.ToInt64(dt.Rows[0]["numer_faktury"].ToString());
                    this.idKarty = Convert.ToInt64(dt.Rows[0]["id_karty"].ToString());
                    this.rodzina = Convert.ToInt64(dt.Rows[0]["rodzina_oplat"].ToString());
                    // The stored date text is turned into a DateTime by Convertions.DateMToR; Save
                    // uses DateRToM for the reverse.
                    this.data = Convertions.DateMToR(dt.Rows[0]["data_repertorium"].ToString());
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Save()
        {
            try
            {
                // Saving is allowed only for the instance holding the lock.
                if (!this.locked)
                {
                    throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
                }
                // The UPDATE has no WHERE, so it writes every row of the table, and all counters
                // are written, changed or not.
                DB.BD.SExNonQuery("UPDATE ostatnie_id SET id_czynnosci='" + this.czynnosc.ToString() + "', id_oplaty='" + this.oplata.ToString() + "', id_klienta='" + this.klient.ToString() + "', id_klienta_archiwum='" + this.klientArchiwum.ToString() + "', id_klienta_kasy='" + this.klientKasa.ToString() + "', id_xtb_klienta='" + this.xtbKlient.ToString() + "', id_zalacznika='" + this.zalacznik.ToString() + "', numer_repertorium='" + this.repertorium.ToString() + "', numer_aktu='" + this.akt.ToString() + "', numer_faktury='" + this.faktura.ToString() + "', id_karty='" + this.idKarty.ToString() + "', rodzina_oplat='" + this.rodzina.ToString() + "', data_repertorium='" + Convertions.DateRToM(this.data) + "'");
                // Commits only after the update succeeds; if it throws, the instance stays locked
                // and a later Abort or Dispose commits.
                this.UnlockTable();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Ends the transaction with COMMIT rather than a rollback; since counters are only written
        /// by Save, the table keeps its loaded values.
        /// </summary>
        public void Abort()
        {
            try
            {
                this.UnlockTable();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void LockTable()
        {
            try
            {
                // A second call while locked issues nothing, so each instance opens at most one
                // START TRANSACTION at a time.
                if (!this.locked)
                {
                    DB.BD.SExQueryDT("START TRANSACTION");
                    this.locked = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void UnlockTable()
        {
            try
            {
                if (this.locked)
                {
                    // The flag is cleared before COMMIT, so if COMMIT throws, the instance still
                    // counts as unlocked and a later Abort will not retry it.
                    this.locked = false;
                    DB.BD.SExQueryDT("COMMIT");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public override string ToString()
        {
            // One line per counter, with the date as yyyy-MM-dd.
            return "Id czynności: " + this.czynnosc.ToString() + "\nId opłaty: " + this.oplata.ToString() + "\nId klienta: " + this.klient.ToString() + "\nId klienta archiwum: " + this.klientArchiwum.ToString() + "\nId klienta kasy: " + this.klientKasa.ToString() + "\nId ztbKlienta: " + this.xtbKlient.ToString() + "\nId załącznika: " + this.zalacznik.ToString() + "\nNumer repertorium: " + this.repertorium.ToString() + "\nNumer aktu: " + this.akt.ToString() + "\nNumer faktury: " + this.faktura.ToString() + "\nId karty: " + this.idKarty.ToString() + "\nRodzina opłat: " + this.rodzina.ToString() + "\nData repertorium: " + this.data.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Returns a snapshot: the row is read under the lock and the transaction is committed at
        /// once, so the result can be read but its Update methods and Save throw until Load is
        /// called.
        /// </summary>
        public static OstatnieId CurrentData()
        {
            try
            {
                OstatnieId ostatnieID = new OstatnieId();
                ostatnieID.Abort();
                return ostatnieID;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
