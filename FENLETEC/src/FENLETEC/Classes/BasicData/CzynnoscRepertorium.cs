namespace FENLETEC.Classes.BasicData
{
    using System;
    using FENLETEC.Classes.DataBase;
    using FENLETEC.DataBase;
    using FENLETEC.Classes.Configuration;

    /// <summary>
    /// One entry of the notary's register: the deed row with its principal, substitute and clerk,
    /// plus fees, clients and deed types. Each list carries a flag telling whether it was loaded
    /// from the database, and the partial complement and save methods follow these flags.
    /// </summary>
    public class CzynnoscRepertorium : RepertoriumOperationData
    {
        protected FENLETEC.Classes.DataBase.Czynnosc dane;
        protected FENLETEC.Classes.DataBase.Uslugodawca uslugodawca;
        protected FENLETEC.Classes.DataBase.Uslugodawca zastepcaUslugodawcy;
        protected FENLETEC.Classes.DataBase.Uslugodawca referentCzy;
        protected ListaOplat oplaty;
        protected ListaKlientowArchiwum klienci;
        protected ListaRodzajow rodzaje;

        protected bool daneInitialized;
        protected bool uslugodawcaInitialized;
        protected bool oplatyInitialized;
        protected bool klienciInitialized;
        protected bool rodzajeInitialized;

        #region Properties
        public FENLETEC.Classes.DataBase.Czynnosc Dane
        {
            get { return dane; }
            set { dane = value; }
        }

        public Uslugodawca Uslugodawca
        {
            get { return uslugodawca; }
            set { uslugodawca = value; }
        }

        public Uslugodawca ZastepcaUslugodawcy
        {
            get { return zastepcaUslugodawcy; }
            set { zastepcaUslugodawcy = value; }
        }

        public Uslugodawca ReferentCzynnosci
        {
            get { return referentCzy; }
            set { referentCzy = value; }
        }

        public ListaOplat Oplaty
        {
            get { return oplaty; }
            set { oplaty = value;}
        }

        public ListaKlientowArchiwum Klienci
        {
            get { return klienci; }
            set { klienci = value; }
        }

        public ListaRodzajow Rodzaje
        {
            get { return rodzaje; }
            set { rodzaje = value; }
        }

        public FENLETEC.Classes.DataBase.Czynnosc Data { get { return dane; } }

        public ListaOplat Prices { get { return oplaty; } }
        #endregion

        /// <summary>
        /// Zapytania usuwajace czynnosc z bazy: jej wiersz, oplaty i powiazania z klientami,
        /// rodzajami i wypisami.
        /// </summary>
        public Queries Delete()
        {
            long id = dane.IdCzynnosci;
            Queries queries = new Queries("DELETE FROM Czynnosc WHERE id_czynnosci=@p0", id);
            queries.Add("DELETE FROM Oplata WHERE id_czynnosci=@p0", id);
            queries.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=@p0", id);
            queries.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=@p0", id);
            queries.Add("DELETE FROM powiazanie_czynnosc_wypis WHERE id_czynnosci=@p0 OR id_wypisu=@p0", id);
            return queries;
        }

        #region Constructors

        /// <summary>
        /// Default constructor for CzynnoscRepertorium
        /// Creates an empty instance of CzynnoscRepertorium.
        /// </summary>
        public CzynnoscRepertorium()
            : this(
                new FENLETEC.Classes.DataBase.Czynnosc(),
                new Uslugodawca(),
                new Uslugodawca(),
                new Uslugodawca(),
                new ListaOplat(),
                new ListaKlientowArchiwum(),
                new ListaRodzajow()
            )
        {
        }

        /// <summary>
        /// Standard constructor for CzynnoscRepertorium
        /// Given complete data returns new CzynnoscRepertorium instance.
        /// </summary>
        public CzynnoscRepertorium(
            FENLETEC.Classes.DataBase.Czynnosc dane,
            FENLETEC.Classes.DataBase.Uslugodawca uslugodawca,
            FENLETEC.Classes.DataBase.Uslugodawca zastNotariusza,
            FENLETEC.Classes.DataBase.Uslugodawca refCzynnosci,
            ListaOplat oplaty,
            ListaKlientowArchiwum klienci,
            ListaRodzajow rodzaje    
        )
            : this(
                dane, 
                false,
                uslugodawca,
                false,
                zastNotariusza,
                refCzynnosci,
                oplaty, 
                false,
                klienci,
                false,
                rodzaje,
                false
            )
        {
        }

        /// <summary>
        /// Complete constructor for CzynnoscRepertorium
        /// This is most complete constructor. Every call is superfluous to this constructor.
        /// It allows to create CzynnoscRepertorium instance, explicitly declaring which lists are initialized.
        /// </summary>
        public CzynnoscRepertorium(
            FENLETEC.Classes.DataBase.Czynnosc dane, 
            bool daneInitialized,
            FENLETEC.Classes.DataBase.Uslugodawca uslugodawca,
            bool uslugodawcaInitialized,
            FENLETEC.Classes.DataBase.Uslugodawca zastNotariusza,
            FENLETEC.Classes.DataBase.Uslugodawca refCzynnosci,
            ListaOplat oplaty, 
            bool oplatyInitialized, 
            ListaKlientowArchiwum klienci,
            bool klienciInitialized,
            ListaRodzajow rodzaje,
            bool rodzajeInitialized    
        )
        {
            this.dane = dane;
            this.uslugodawca = uslugodawca;
            this.zastepcaUslugodawcy = zastNotariusza;
            this.referentCzy = refCzynnosci;
            this.oplaty = oplaty;
            this.klienci = klienci;
            this.rodzaje = rodzaje;

            this.daneInitialized = daneInitialized;
            this.uslugodawcaInitialized = uslugodawcaInitialized;
            this.oplatyInitialized = oplatyInitialized;
            this.klienciInitialized = klienciInitialized;
            this.rodzajeInitialized = rodzajeInitialized;
        }

        /// <summary>
        /// Clone constructor for CzynnoscRepertorium.
        /// Given an instance of CzynnoscRepertorium and information if explicit id's set to zero are needed 
        /// returns new CzynnoscRepertorium instance with all properties cloned to new instance.
        /// This constructor works with all List objects implemented for this data behind repertorium.
        /// Constructor calls Czynnosc and List<T> copy contructors.
        /// </summary>
        public CzynnoscRepertorium(CzynnoscRepertorium czynnosc, bool same)
        {
            // The same flag is passed to the deed and fee copies. Clients and deed types are
            // copied without it.
            this.dane = new Czynnosc(czynnosc.dane, same);

            // A null person in the source becomes a new empty Uslugodawca in the clone, so the
            // clone's people are never null.
            if (czynnosc.uslugodawca != null)
            { this.uslugodawca = new Uslugodawca(czynnosc.uslugodawca); }
            else
            { this.uslugodawca = new Uslugodawca(); }

            if (czynnosc.zastepcaUslugodawcy != null)
            { this.zastepcaUslugodawcy = new Uslugodawca(czynnosc.zastepcaUslugodawcy); }
            else
            { this.zastepcaUslugodawcy = new Uslugodawca(); }

            if (czynnosc.referentCzy != null)
            { this.referentCzy = new Uslugodawca(czynnosc.referentCzy); }
            else
            { this.referentCzy = new Uslugodawca(); }

            this.oplaty = new ListaOplat(czynnosc.oplaty, same);
            this.klienci = new ListaKlientowArchiwum(czynnosc.klienci);
            this.rodzaje = new ListaRodzajow(czynnosc.rodzaje);

            // The flags are copied as they are, so the clone saves and complements the same parts
            // as the source.
            this.daneInitialized = czynnosc.daneInitialized;
            this.uslugodawcaInitialized = czynnosc.uslugodawcaInitialized;
            this.oplatyInitialized = czynnosc.oplatyInitialized;
            this.klienciInitialized = czynnosc.klienciInitialized;
            this.rodzajeInitialized = czynnosc.rodzajeInitialized;
        }

        /// <summary>
        /// Clone constructor for CzynnoscRepertorium.
        /// </summary>
        public CzynnoscRepertorium(CzynnoscRepertorium czynnosc)
            : this(czynnosc, true)
        {
        }
        #endregion

        #region Print
        public override string ToString()
        {
            return dane.ToString() + "\n\n" + uslugodawca.ToString() + "\n\n" + oplaty.ToString() + "\n\n" + klienci.ToString() + "\n\n" + rodzaje.ToString();
        }
        #endregion

        #region Save
        /// <summary>
        /// Saves current CzynnoscRepertorium instance to database.
        /// Renews all id's for passed class. 
        /// </summary>
        public virtual Queries Save(OstatnieId last)
        {
            try
            {
                Queries queries = new Queries();

                // The principal's id is copied into the deed only when the principal exists and
                // has an id (an empty Uslugodawca has 0); otherwise the deed keeps whatever
                // IdUslugodawcy it already had.
                if (this.uslugodawca != null && this.uslugodawca.IdUslugodawcy > 0)
                { this.dane.IdUslugodawcy = this.uslugodawca.IdUslugodawcy; }

                // Unlike the other Save overloads, this one resets the substitute's id to 0 when
                // there is no substitute or it has no id, so a deed saved here never keeps a
                // stale substitute link.
                if (this.zastepcaUslugodawcy != null && this.zastepcaUslugodawcy.IdUslugodawcy > 0)
                { this.dane.IdZastUslugodawcy = this.zastepcaUslugodawcy.IdUslugodawcy; }
                else
                { this.dane.IdZastUslugodawcy = 0; }

                // The clerk follows the same rule as the substitute: a missing clerk or one with
                // no id is stored as 0.
                if (this.referentCzy != null && this.referentCzy.IdUslugodawcy > 0)
                { this.dane.IdReferentaCzynnosci = this.referentCzy.IdUslugodawcy; }
                else
                { this.dane.IdReferentaCzynnosci = 0; }

                // The deed is saved first and the child lists are built afterwards from
                // this.dane.IdCzynnosci. Moving a child save above this line would link it to the
                // id the deed had before the save.
                queries.AddRange(this.dane.Save(last));
                queries.AddRange(this.oplaty.Save(last, this.dane.IdCzynnosci));
                queries.AddRange(this.klienci.Save(last, this.dane.IdCzynnosci));
                // Deed types take no OstatnieId, only the deed id they are linked to.
                queries.AddRange(this.rodzaje.Save(this.dane.IdCzynnosci));

                return queries;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Saves current CzynnoscRepertorium instance to database, explicitly declaring repertorium family id.
        /// Renews all id's for passed class. 
        /// </summary>
        public virtual Queries Save(OstatnieId last, long rodzina)
        {
            try
            {
                Queries queries = new Queries();

                // In this overload a missing substitute or clerk leaves the deed's previous id
                // untouched instead of clearing it to 0.
                if (this.uslugodawca != null && this.uslugodawca.IdUslugodawcy > 0)
                { this.dane.IdUslugodawcy = this.uslugodawca.IdUslugodawcy; }

                if (this.zastepcaUslugodawcy != null && this.zastepcaUslugodawcy.IdUslugodawcy > 0)
                { this.dane.IdZastUslugodawcy = this.zastepcaUslugodawcy.IdUslugodawcy; }

                if (this.referentCzy != null && this.referentCzy.IdUslugodawcy > 0)
                { this.dane.IdReferentaCzynnosci = this.referentCzy.IdUslugodawcy; }

                // The family number is passed straight to the deed's save. This is the overload
                // used for issued copies, so they can share or take a fee family chosen by the
                // caller.
                queries.AddRange(this.dane.Save(last, rodzina));
                queries.AddRange(this.oplaty.Save(last, this.dane.IdCzynnosci));
                queries.AddRange(this.klienci.Save(last, this.dane.IdCzynnosci));
                queries.AddRange(this.rodzaje.Save(this.dane.IdCzynnosci));

                return queries;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Saves current CzynnoscRepertorium instance to database, explicitly declaring repertorium id (numerRepertorium).
        /// Renews all id's for passed class. 
        /// </summary>
        public virtual Queries Save(OstatnieId last, string numerRepertorium)
        {
            try
            {
                Queries queries = new Queries();

                if (this.uslugodawca != null && this.uslugodawca.IdUslugodawcy > 0)
                { this.dane.IdUslugodawcy = this.uslugodawca.IdUslugodawcy; }

                if (this.zastepcaUslugodawcy != null && this.zastepcaUslugodawcy.IdUslugodawcy > 0)
                { this.dane.IdZastUslugodawcy = this.zastepcaUslugodawcy.IdUslugodawcy; }

                if (this.referentCzy != null && this.referentCzy.IdUslugodawcy > 0)
                { this.dane.IdReferentaCzynnosci = this.referentCzy.IdUslugodawcy; }

                // The register number is handed to the deed's save, and the children are then
                // linked to the deed id it leaves.
                queries.AddRange(this.dane.Save(last, numerRepertorium));
                queries.AddRange(this.oplaty.Save(last, this.dane.IdCzynnosci));
                queries.AddRange(this.klienci.Save(last, this.dane.IdCzynnosci));
                queries.AddRange(this.rodzaje.Save(this.dane.IdCzynnosci));

                return queries;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Saves current CzynnoscRepertorium instance to database,
        /// if boolean property anyway is set to true ignores data
        /// initialize flags and saves all properties. Otherwise saves 
        /// data depending on initialized flags.
        /// Saves only properties that have been initialized.
        /// </summary>
        public virtual Queries Save(OstatnieId last, bool anyway)
        {
            try
            {
                // With anyway set, the initialized flags are ignored and all parts are written.
                // Because Save(OstatnieId) is virtual, a derived instance also saves its copies
                // through this path.
                if (anyway)
                { return this.Save(last); }
                
                Queries queries = new Queries();

                if (this.uslugodawca != null && this.uslugodawca.IdUslugodawcy > 0)
                { this.dane.IdUslugodawcy = this.uslugodawca.IdUslugodawcy; }

                if (this.zastepcaUslugodawcy != null && this.zastepcaUslugodawcy.IdUslugodawcy > 0)
                { this.dane.IdZastUslugodawcy = this.zastepcaUslugodawcy.IdUslugodawcy; }

                if (this.referentCzy != null && this.referentCzy.IdUslugodawcy > 0)
                { this.dane.IdReferentaCzynnosci = this.referentCzy.IdUslugodawcy; }

                // The deed row itself is always saved. Only the child lists depend on their
                // initialized flags, so a list that was never loaded is not written over what the
                // database holds.
                queries.AddRange(this.dane.Save(last));
                
                if (this.oplatyInitialized)
                { queries.AddRange(this.oplaty.Save(last, this.dane.IdCzynnosci)); }

                if (this.klienciInitialized)
                { queries.AddRange(this.klienci.Save(last, this.dane.IdCzynnosci)); }

                if (this.rodzajeInitialized)
                { queries.AddRange(this.rodzaje.Save(this.dane.IdCzynnosci));}

                return queries;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Complementing
        /// <summary>
        /// Complements Czynnosc repertorium dane based on MySQLDataReader
        /// containing result __COMPLETE__ table of data for appropriate sql-query.
        /// This constructor complements only datafrom Czynnosc table properties.
        /// </summary>
        public void ComplementDane(MySQLDriverCS.MySQLDataReader reader)
        {
            try
            {
                // The reader is first used at its current row. If building the deed fails, for
                // example because the reader has not been advanced yet, it is read once more and
                // building is retried. A second failure falls through to the outer catch.
                try
                {
                    this.dane = Czynnosc.Create(reader);
                }
                catch
                {
                    reader.Read();
                    this.dane = Czynnosc.Create(reader);
                }

                this.daneInitialized = true;
            }
            catch (Exception ex)
            {
                // On any failure the deed is marked as not loaded before the exception is
                // rethrown.
                this.daneInitialized = false;
                throw ex;
            }
        }

        /// <summary>
        /// Complements CzynnoscRepertorium uslugodawca dane based on database.
        /// Method does not require constructor's to be passed repertoriumei id, or sql-query.
        /// </summary>
        public void ComplementUslugodawca()
        {
            // Each partial complement may run only once per instance. A second call throws instead
            // of querying again and replacing the loaded list.
            if (this.uslugodawcaInitialized)
            { throw new Exception("CzynnoscRepertorium: Dane usługodawcy czynności notarialnej zostały już zainicjowane."); }

            try
            {
                this.ComplementAll(
                    !this.uslugodawcaInitialized,
                    false,
                    false,
                    false
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Complements CzynnoscRepertorium oplaty dane based on database.
        /// Method does not require constructor's to be passed repertoriumei id, or sql-query.
        /// </summary>
        public void ComplementOplaty()
        {
            if (this.oplatyInitialized)
            { throw new Exception("CzynnoscRepertorium: Dane opłat czynności notarialnej zostały już zainicjowane."); }

            try
            {
                this.ComplementAll(
                    false,
                    !this.oplatyInitialized,
                    false,
                    false
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Complements CzynnoscRepertorium klienci dane based on database.
        /// Method does not require constructor's to be passed repertoriumei id, or sql-query.
        /// </summary>
        public void ComplementKlienci()
        {
            // This guard uses the same message text as the fees guard, but it checks only the
            // clients flag.
            if (this.klienciInitialized)
            { throw new Exception("CzynnoscRepertorium: Dane opłat czynności notarialnej zostały już zainicjowane."); }

            try
            {
                this.ComplementAll(
                    false,
                    false,
                    !this.klienciInitialized,
                    false
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Complements CzynnoscRepertorium rodzaje dane based on database.
        /// Method does not require constructor's to be passed repertoriumei id, or sql-query.
        /// </summary>
        public void ComplementRodzaje()
        {
            if (this.rodzajeInitialized)
            { throw new Exception("CzynnoscRepertorium: Dane rodzajów czynności notarialnej zostały już zainicjowane."); }

            try
            {
                this.ComplementAll(
                    false,
                    false,
                    false,
                    !this.rodzajeInitialized
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Complements CzynnoscRepertorium uslugodawca, oplaty, klienci and rodzaje dane based on database.
        /// Method does not require constructor's to be passed repertoriumei id, or sql-query.
        /// </summary>
        public void ComplementAll()
        {
            // This throws only when all four parts are already loaded. Otherwise only the parts
            // still missing are queried, so a partly loaded instance keeps its lists.
            if (this.uslugodawcaInitialized && this.oplatyInitialized && this.klienciInitialized && this.rodzajeInitialized)
            { throw new Exception("CzynnoscRepertorium: Wszystkie dane czynności notarialnej zostały już zainicjowane."); }

            try
            {
                this.ComplementAll(
                    !this.uslugodawcaInitialized,
                    !this.oplatyInitialized,
                    !this.klienciInitialized,
                    !this.rodzajeInitialized
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Complements uslugodawca, oplaty, klienci and rodzaje data based on database.
        /// </summary>
        protected void ComplementAll(bool initializeUslugodawca, bool initializeOplaty, bool initializeKlienci, bool initializeRodzaje)
        {
            // The readers come back in the order the queries were added, and index i walks them in
            // that same order: three for the people, then fees, clients and deed types. A query
            // added or removed in one half must be mirrored in the other, or each block reads
            // another block's result.
            try
            {
                Queries queries = new Queries();

                if (initializeUslugodawca)
                {
                    // The principal is joined through Czynnosc.id_uslugodawcy. The next two
                    // queries use the same column list and join through id_zast_not and
                    // id_ref_czy, so each row is built by the same Uslugodawca.Create.
                    queries.Add("SELECT " +
                        "Uslugodawca.id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, " +
                        "miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, " +
                        "oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, " +
                        "miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, " +
                        "wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, " +
                        "miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, " +
                        "ug01, ug02, ug03, ug04, ug05, ug06 " +
                        "FROM Uslugodawca INNER JOIN Czynnosc USING (id_uslugodawcy) WHERE " +
                        "id_czynnosci='" + this.dane.IdCzynnosci.ToString() + "'");
                    queries.Add("SELECT " +
                        "Uslugodawca.id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, " +
                        "miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, " +
                        "oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, " +
                        "miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, " +
                        "wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, " +
                        "miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, " +
                        "ug01, ug02, ug03, ug04, ug05, ug06 " +
                        "FROM Uslugodawca INNER JOIN Czynnosc ON Czynnosc.id_zast_not = Uslugodawca.id_uslugodawcy WHERE " +
                        "id_czynnosci='" + this.dane.IdCzynnosci.ToString() + "'");
                    queries.Add("SELECT " +
                        "Uslugodawca.id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, " +
                        "miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, " +
                        "oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, " +
                        "miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, " +
                        "wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, " +
                        "miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, " +
                        "ug01, ug02, ug03, ug04, ug05, ug06 " +
                        "FROM Uslugodawca INNER JOIN Czynnosc ON Czynnosc.id_ref_czy = Uslugodawca.id_uslugodawcy WHERE " +
                        "id_czynnosci='" + this.dane.IdCzynnosci.ToString() + "'");
                }
                // Fees are ordered by id_oplaty, so the list order follows insertion order in the
                // database.
                if (initializeOplaty)
                {
                    queries.Add("SELECT " +
                        "id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, " +
                        "podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, " +
                        "id_stawki, procent_podatku, podatek_vat, wplaty_na_rachunki_dysponentow, do_zestawienia_sd, do_zestawienia_pcc, pcc_od_s_kap, " +
                        "do_zestawienia_ug, do_zestawienia_os, do_zestawienia_odkw, id_klienta_do_sd, id_klienta_do_pcc, id_klienta_do_ug, id_klienta_do_os, " +
                        "id_klienta_do_odkw, id_klienta_pl_os " +
                        "FROM Oplata WHERE " +
                        "id_czynnosci='" + this.dane.IdCzynnosci.ToString() + "' " + 
                        "ORDER BY id_oplaty");
                }
                if (initializeKlienci)
                {
                    // Clients come through the link table, ordered by id_powiazania, so they keep
                    // the order in which they were attached to the deed.
                    queries.Add("SELECT " +
                        "Klient_archiwum.id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, " +
                        "kod_pocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, " + 
                        "rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, " +
                        "numer_swift, opis, dodatkowe_informacje, komentarz, walidacja " + 
                        "FROM Klient_archiwum INNER JOIN Powiazanie_czynnosc_klient USING(id_klienta) WHERE " + 
                        "Powiazanie_czynnosc_klient.id_czynnosci='" + this.dane.IdCzynnosci.ToString() + "' " +
                        "ORDER BY id_powiazania");
                }
                if (initializeRodzaje)
                {
                    queries.Add("SELECT Rodzaj.id_rodzaju, numer, nazwa, status, czy_nadrzedny FROM Powiazanie_czynnosc_rodzaj INNER JOIN Rodzaj USING(id_rodzaju) WHERE id_czynnosci='" + this.dane.IdCzynnosci.ToString() + "'");
                }
                if (queries.Count > 0)
                {
                    MySQLDriverCS.MySQLDataReader[] readers = DataBaseEx.Query(queries);
                    int i = 0;

                    // All three people's readers are consumed whenever the people are requested,
                    // even when one has no row, so i always advances by three here.
                    if (initializeUslugodawca)
                    {
                        if (readers[i].Read())
                        {
                            this.uslugodawca = Uslugodawca.Create(readers[i]);
                            // Only a found principal marks the people as loaded. Without a row the
                            // flag stays false and a later ComplementUslugodawca call will query
                            // again.
                            this.uslugodawcaInitialized = true;
                        }
                        ++i;
                        if (readers[i].Read())
                        {
                            // A missing substitute or clerk row leaves the current object in
                            // place, which is a new empty Uslugodawca for an instance built by the
                            // default constructor.
                            this.zastepcaUslugodawcy = Uslugodawca.Create(readers[i]);
                        }
                        ++i;
                        if (readers[i].Read())
                        {
                            this.referentCzy = Uslugodawca.Create(readers[i]);
                        }
                        ++i;
                    }
                    if (initializeOplaty)
                    {
                        this.oplaty = ListaOplat.Create(readers[i]);
                        // Every fee with a positive payer id gets its payer client loaded with a
                        // separate lookup per fee. Zero or a negative id means no payer and is
                        // stored as null.
                        for(int j = 0; j < this.oplaty.Count; j++)
                        {
                            if (this.oplaty[j].PlatnikOS > 0)
                            {
                                this.oplaty[j].KlientPlatnikOS = KlientArchiwum.Create(this.oplaty[j].PlatnikOS);
                            }
                            else
                            {
                                this.oplaty[j].KlientPlatnikOS = null;
                            }
                        }
                        this.oplatyInitialized = true;
                        ++i;
                    }
                    if (initializeKlienci)
                    {
                        this.klienci = ListaKlientowArchiwum.Create(readers[i]);
                        this.klienciInitialized = true;
                        ++i;
                    }
                    if (initializeRodzaje)
                    {
                        this.rodzaje = ListaRodzajow.Create(readers[i]);
                        this.rodzajeInitialized = true;
                        ++i;
                    }
                    // The readers are closed only after every block has consumed its own, because
                    // each Create call reads from an open reader. The loop runs to queries.Count,
                    // which covers exactly the readers that were requested.
                    for (i = 0; i < queries.Count; i++)
                    {
                        readers[i].Close();
                    }
                }
                else
                {
                    // Reached when every flag passed in is false. The public callers check their
                    // flags first, so this only happens through a direct call.
                    throw new Exception("CzynnoscRepertorium: Wszystkie dane czynności repertorium zostały już zainicjowane.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Complement which extends data contained by current instance from passed MySQLDataReader,
        /// which matches for given items list (oplaty, klienci, rodzaje). Take care when 
        /// using method, as it does not observe if all joins match (because if so, empty 
        /// dataset can distort current instance data).
        /// </summary>
        public void Complement(MySQLDriverCS.MySQLDataReader reader, bool InitializeOplaty, bool InitializeKlienci, bool InitializeRodzaje)
        {
            try
            {
                // The deed is rebuilt from every row. The Complement method is meant to be called
                // once per row of a join, and the deed columns repeat on each row.
                Czynnosc d = Czynnosc.Create(reader);

                if (this.dane != d)
                { this.dane = d; }

                // An empty id_oplaty marks a joined row with no fee, and such a row adds nothing.
                // The flag is set only once at least one fee has been seen.
                if (InitializeOplaty && reader["id_oplaty"].ToString().Length > 0)
                {
                    Oplata op = Oplata.Create(reader);

                    // The same fee repeats across rows produced by the other joins. Contains
                    // filters out repeats by the type's own equality, so the list keeps each fee
                    // once.
                    if (!this.oplaty.Contains(op))
                    { this.oplaty.Add(op); }

                    this.oplatyInitialized = true;
                }

                // Clients follow the same rule as fees: an empty id_klienta adds nothing, and a
                // repeated client is added only once.
                if (InitializeKlienci && reader["id_klienta"].ToString().Length > 0)
                {
                    KlientArchiwum ka = KlientArchiwum.Create(reader);

                    if (!this.klienci.Contains(ka))
                    { this.klienci.Add(ka); }

                    this.klienciInitialized = true;
                }

                // Deed types follow the same rule, keyed on id_rodzaju.
                if (InitializeRodzaje && reader["id_rodzaju"].ToString().Length > 0)
                {
                    Rodzaj r = Rodzaj.Create(reader);

                    if (!this.rodzaje.Contains(r))
                    { this.rodzaje.Add(r); }

                    this.rodzajeInitialized = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Creation
        /// <summary>
        /// Creates an instance of CzynnoscRepertorium by repertoriumei id (numerRepertorium).
        /// Searches for Czynnosc id in databse by repertoriumei id (numerRepertorium) and then
        /// creates an instance of CzynnoscRepertorium by its id. 
        /// Throws Exception if czynnosc could not be found in database, or something else goes wrong,
        /// i.e. when there comes an error from database, etc.
        /// </summary>
        public static CzynnoscRepertorium Create(string numer)
        {
            try
            {
                // Backslashes are doubled before quotes, so that the backslash added for a quote
                // is not doubled again. For example, a'b becomes a''b and a\b becomes a\\b inside
                // the MySQL string literal.
                string numerSql = numer == null ? null : numer.Replace("\\", "\\\\").Replace("'", "''");
                MySQLDriverCS.MySQLDataReader reader = DataBaseEx.Query("SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium='" + numerSql + "'");
                long id = 0;

                if (reader.Read())
                {
                    id = Convert.ToInt64(reader["id_czynnosci"].ToString());
                }
                else
                {
                    // The reader is closed before throwing, so a missing number does not leave it
                    // open.
                    reader.Close();
                    throw new Exception("Brak czynności repertorium o numerze '" + numer + "'");
                }

                reader.Close();

                // Lookup by number only resolves the id. Loading is done by Create(long), so both
                // paths build the instance the same way.
                return Create(id);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Creates an instance of CzynnoscRepertorium from database by its id.
        /// Given id method reads database and if there comes an result, it creates 
        /// new instance, returning it.
        /// If something gets wrong, throws Exception.  
        /// </summary>
        public static CzynnoscRepertorium Create(long id)
        {
            try
            {
                CzynnoscRepertorium d = new CzynnoscRepertorium();
                MySQLDriverCS.MySQLDataReader reader = DataBaseEx.Query("SELECT id_czynnosci, id_uslugodawcy, id_zast_not, id_ref_czy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, analiza_uwagi, analiza_opis, analiza_data, analiza_id_uslugodawcy FROM Czynnosc WHERE id_czynnosci='" + id.ToString() + "'");

                // Returns null when no deed has this id. When a deed is found, the reader is
                // closed before ComplementAll opens its own readers.
                if (reader.Read())
                {
                    d.ComplementDane(reader);
                    reader.Close();

                    // Runs after ComplementDane because every complement query filters on
                    // this.dane.IdCzynnosci.
                    d.ComplementAll();

                    return d;
                }

                reader.Close();

                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }

    /// <summary>
    /// A deed entry together with its issued copies. Each copy is a full CzynnoscRepertorium, saved
    /// after the deed under a fee family number.
    /// </summary>
    public sealed class CzynnoscRepertoriumZWypisami : CzynnoscRepertorium, OperationGroupData
    {
        private ListaCzynnosciRepertorium wypisy;

        public ListaCzynnosciRepertorium Wypisy
        {
            get { return wypisy; }
            set { wypisy = value; }
        }

        #region OperationGroupData
        /// <summary>
        /// Grupa to czynnosc (indeks 0) i po niej jej wypisy.
        /// </summary>
        public int Count { get { return 1 + wypisy.Count; } }

        public RepertoriumOperationData this[int index] { get { return index == 0 ? this : wypisy[index - 1]; } }

        public System.Collections.IEnumerator GetEnumerator()
        {
            yield return this;
            foreach (CzynnoscRepertorium w in wypisy)
                yield return w;
        }

        public string GetKwota()
        {
            double suma = 0;
            foreach (CzynnoscRepertorium c in this)
                suma += c.Oplaty.SumWynagrodzenieNotariusza() + c.Oplaty.SumPodatekVAT();
            return suma.ToString("F");
        }

        public string GetRazem()
        {
            double suma = 0;
            foreach (CzynnoscRepertorium c in this)
                suma += c.Oplaty.SumaOpłat();
            return suma.ToString("F");
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor for CzynnoscRepertoriumZWypisami
        /// Creates an empty instance of CzynnoscRepertoriumZWypisami.
        /// </summary>
        public CzynnoscRepertoriumZWypisami()
            : this(
                new FENLETEC.Classes.DataBase.Czynnosc(),
                new ListaOplat(),
                new ListaKlientowArchiwum(),
                new ListaRodzajow(),
                new ListaCzynnosciRepertorium()
            )
        {
        }

        /// <summary>
        /// Standard constructor for CzynnoscRepertoriumZWypisami
        /// Given complete data returns new CzynnoscRepertoriumZWypisami instance.
        /// </summary>
        public CzynnoscRepertoriumZWypisami(
            FENLETEC.Classes.DataBase.Czynnosc dane, 
            ListaOplat oplaty, 
            ListaKlientowArchiwum klienci,
            ListaRodzajow rodzaje,
            ListaCzynnosciRepertorium wypisy
        )
            : this(
                dane, 
                false, 
                oplaty, 
                false, 
                klienci,
                false,
                rodzaje,
                false,
                wypisy
            )
        {
        }

        /// <summary>
        /// Complete constructor for CzynnoscRepertoriumZWypisami
        /// This is most complete constructor. Every call is superfluous to this constructor.
        /// It allows to create CzynnoscRepertoriumZWypisami instance, explicitly declaring which lists are initialized.
        /// </summary>
        public CzynnoscRepertoriumZWypisami(
            FENLETEC.Classes.DataBase.Czynnosc dane, 
            bool daneInitialized,
            ListaOplat oplaty, 
            bool oplatyInitialized, 
            ListaKlientowArchiwum klienci,
            bool klienciInitialized,
            ListaRodzajow rodzaje,
            bool rodzajeInitialized,
            ListaCzynnosciRepertorium wypisy
        )
        {
            this.dane = dane;
            this.oplaty = oplaty;
            this.klienci = klienci;
            this.rodzaje = rodzaje;
            this.wypisy = wypisy;

            this.daneInitialized = daneInitialized;
            this.oplatyInitialized = oplatyInitialized;
            this.klienciInitialized = klienciInitialized;
            this.rodzajeInitialized = rodzajeInitialized;
        }

        /// <summary>
        /// Clone constructor for CzynnoscRepertoriumZWypisami.
        /// Given an instance of CzynnoscRepertoriumZWypisami and information if explicit id's set to zero are needed 
        /// returns new CzynnoscRepertoriumZWypisami instance with all properties cloned to new instance.
        /// This constructor works with all List objects implemented for this data behind repertorium.
        /// Constructor calls Czynnosc and List<T> copy contructors.
        /// </summary>
        public CzynnoscRepertoriumZWypisami(CzynnoscRepertoriumZWypisami czynnosc, bool same)
        {
            this.dane = new Czynnosc(czynnosc.dane, same);

            if (czynnosc.uslugodawca != null)
            { this.uslugodawca = new Uslugodawca(czynnosc.uslugodawca); }
            else
            { this.uslugodawca = new Uslugodawca(); }

            if (czynnosc.zastepcaUslugodawcy != null)
            { this.zastepcaUslugodawcy = new Uslugodawca(czynnosc.zastepcaUslugodawcy); }
            else
            { this.zastepcaUslugodawcy = new Uslugodawca(); }

            if (czynnosc.referentCzy != null)
            { this.referentCzy = new Uslugodawca(czynnosc.referentCzy); }
            else
            { this.referentCzy = new Uslugodawca(); }

            this.oplaty = new ListaOplat(czynnosc.oplaty, same);
            this.klienci = new ListaKlientowArchiwum(czynnosc.klienci, same);
            this.rodzaje = new ListaRodzajow(czynnosc.rodzaje);
            // Clients and copies are copied with the same flag here, while the base clone copies
            // clients without it.
            this.wypisy = new ListaCzynnosciRepertorium(czynnosc.wypisy, same);

            this.daneInitialized = czynnosc.daneInitialized;

            this.uslugodawcaInitialized = czynnosc.uslugodawcaInitialized;
            this.oplatyInitialized = czynnosc.oplatyInitialized;
            this.klienciInitialized = czynnosc.klienciInitialized;
            this.rodzajeInitialized = czynnosc.rodzajeInitialized;
        }

        /// <summary>
        /// Clone constructor for CzynnoscRepertoriumZWypisami.
        /// </summary>
        public CzynnoscRepertoriumZWypisami(CzynnoscRepertoriumZWypisami czynnosc)
            : this(czynnosc, false)
        {
        }
        #endregion

        #region Complementing
        /// <summary>
        /// Complements all "wypisy" objects of CzynnoscRepertoriumZWypisami.
        /// This method assumes that Data in CzynnoscRepertoriumZWypisami is initalized (!).
        /// </summary>
        public void InitWypisy()
        {
            // Requires this.Dane.IdCzynnosci to be loaded already. Copies are appended in
            // id_wypisu order to the existing list, which is not cleared first, so a second call
            // adds every copy again.
            string select = "SELECT id_wypisu FROM powiazanie_czynnosc_wypis WHERE id_czynnosci = " + this.Dane.IdCzynnosci.ToString() + " ORDER BY id_wypisu;";
            System.Data.DataTable dt = FENLETEC.DB.BD.SExQueryDT(select);

            if (dt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    // Each copy is loaded through Create(long), with its own deed, people and
                    // lists.
                    this.wypisy.Add(CzynnoscRepertorium.Create(Convert.ToInt64(row["id_wypisu"].ToString())));
                }
            }
        }
        #endregion

        #region Print
        public override string ToString()
        {
            return base.ToString() + "\n\nWypisy danej czynności repertorium: " + wypisy.ToString();
        }
        #endregion

        #region Save
        /// <summary>
        /// Saves current CzynnoscRepertoriumZWypisami instance to database.
        /// Renews all id's for passed class. 
        /// Unless grouping is configured, takes the next family number from last for each "wypis" from Wypisy list.
        /// </summary>
        public override Queries Save(OstatnieId last)
        {
            try
            {
                Queries queries = new Queries();
                // The deed and its lists are saved first through the base class, so the copies are
                // queued after the deed's queries.
                queries.AddRange(base.Save(last));

                // A deed with the template status is saved without its copies.
                if (this.dane.Status == StatusCzynnosci.Typ.SZABLON)
                { return queries; }

                bool grupujRodziny = false;
            
                if (RepertoriumConfiguration.Repertorium.Wypisy.Grupuj)
                { grupujRodziny = true; }

                // With grouping on, every copy shares the deed's own family number.
                long rodzinaOplat = this.dane.RodzinaOplat;
                queries.Add("DELETE FROM powiazanie_czynnosc_wypis WHERE id_czynnosci=@p0", this.dane.IdCzynnosci);

                foreach (CzynnoscRepertorium cr in this.wypisy)
                {
                    // Without grouping, each copy takes the current number from last, and last is
                    // advanced before the next copy. For example, if last starts at 7 and advances
                    // by one, two copies get 7 and 8.
                    if (!grupujRodziny)
                    {
                        rodzinaOplat = last.RodzinaOplat;
                        last.UpdateRodzinaOplat();
                    }

                    queries.AddRange(cr.Save(last, rodzinaOplat));
                    queries.Add("INSERT INTO powiazanie_czynnosc_wypis (id_czynnosci, id_wypisu) VALUES (@p0,@p1)", this.dane.IdCzynnosci, cr.Dane.IdCzynnosci);
                }
                

                return queries;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Creation
        /// <summary>
        /// Creates an instance of CzynnoscRepertoriumZWypisami from database by its id.
        /// Given id method reads database and if there comes an result, it complements 
        /// the new instance; the instance is returned in any case.
        /// If something gets wrong, throws Exception.  
        /// </summary>
        public static CzynnoscRepertoriumZWypisami Create(long id)
        {
            try
            {
                CzynnoscRepertoriumZWypisami d = new CzynnoscRepertoriumZWypisami();
                MySQLDriverCS.MySQLDataReader reader = DataBaseEx.Query("SELECT id_czynnosci, id_uslugodawcy, id_zast_not, id_ref_czy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, analiza_uwagi, analiza_opis, analiza_data, analiza_id_uslugodawcy FROM Czynnosc WHERE id_czynnosci='" + id.ToString() + "'");

                // When no row is found, this returns the empty instance from the default
                // constructor, not null.
                if (reader.Read())
                {
                    d.ComplementDane(reader);
                    // The copies are not loaded here; that needs a separate InitWypisy call.
                    d.ComplementAll();
                }

                reader.Close();

                return d;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
