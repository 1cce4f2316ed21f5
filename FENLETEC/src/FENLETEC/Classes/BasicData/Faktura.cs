/*
 * Joins an invoice's database record with its service provider and client objects. Save copies the
 * two parties' ids into the record before delegating to the record's own Save with the shared
 * counters. Create(id) loads the record and then each party it references, while Create(reader)
 * builds all three from one reader row. The copying constructors copy only the record and share
 * the party instances.
 */
using System;
using MySQLDriverCS;
using FENLETEC.DB;
using FENLETEC.DataBase;
using FENLETEC.Classes;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
    sealed public class Faktura
    {
        private FENLETEC.Classes.DataBase.Faktura dane;
        public FENLETEC.Classes.DataBase.Faktura Dane
        {
            get
            {
                return this.dane;
            }
            set
            {
                this.dane = value;
            }
        }
        private Uslugodawca uslugodawca;
        public Uslugodawca Uslugodawca
        {
            get
            {
                return this.uslugodawca;
            }
            set
            {
                this.uslugodawca = value;
            }
        }
        private Klient klient;
        public Klient Klient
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

        public Faktura()
            : this(new FENLETEC.Classes.DataBase.Faktura(), new Uslugodawca(), new Klient())
        {
        }
        public Faktura(FENLETEC.Classes.DataBase.Faktura dane, Uslugodawca uslugodawca, Klient klient)
        {
            this.dane = dane;
            this.uslugodawca = uslugodawca;
            this.klient = klient;
        }
        /// <summary>
        /// The record is copied through its own constructor with same; uslugodawca and klient are
        /// shared references, so changing them affects both invoices.
        /// </summary>
        public Faktura(Faktura faktura, bool same)
        {
            this.dane = new FENLETEC.Classes.DataBase.Faktura(faktura.dane, same);
            this.uslugodawca = faktura.uslugodawca;
            this.klient = faktura.klient;
        }
        public Faktura(Faktura faktura)
            : this(faktura, false)
        {
        }

        public override string ToString()
        {
            return "Faktura:\n\n" + this.dane.ToString() + "\n\n" + this.uslugodawca.ToString() + "\n\n" + this.klient.ToString();
        }

        public Queries Save(OstatnieId last)
        {
            try
            {
                // Ids are taken from the current parties at save time, so replacing Uslugodawca or
                // Klient after loading changes the saved foreign keys.
                this.dane.IdUslugodawcy = this.uslugodawca.IdUslugodawcy;
                this.dane.IdKlienta = this.klient.IdKlienta;
                return this.dane.Save(last);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static Faktura Create(Int64 id)
        {
            try
            {
                Faktura faktura = new Faktura();
                faktura.dane = FENLETEC.Classes.DataBase.Faktura.Create(id);
                // An id of 0 means no party; the empty default object from the parameterless
                // constructor is kept.
                if (faktura.dane.IdUslugodawcy != 0)
                {
                    faktura.uslugodawca = Uslugodawca.Create(faktura.dane.IdUslugodawcy);
                }
                if (faktura.dane.IdKlienta != 0)
                {
                    faktura.klient = Klient.Create(faktura.dane.IdKlienta);
                }
                return faktura;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public static Faktura Create(MySQLDataReader reader)
        {
            try
            {
                // The reader's current row must carry the columns that all three Create methods
                // read.
                return new Faktura(FENLETEC.Classes.DataBase.Faktura.Create(reader), Uslugodawca.Create(reader), Klient.Create(reader));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
