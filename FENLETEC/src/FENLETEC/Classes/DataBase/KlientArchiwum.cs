using System;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Zamrozona kopia klienta przy czynnosci (tabela Klient_archiwum, te same kolumny co Klient);
    /// id biegnie z licznika id_klienta_archiwum.
    /// </summary>
    public class KlientArchiwum : Klient
    {
        public KlientArchiwum()
        {
        }

        public KlientArchiwum(long id, string typ, string imie, string nazwisko, string nazwa, string ulica, string numerDomu, string numerLokalu, string kodPocztowy, string miejscowosc, string kraj, string obywatelstwo, string mail, int rodzaj, string tel, string fax, string nip, string pesel, string regon, string rodzajDokumentuTozsamosci, string numerDokumentuTozsamosci, string numerKonta, string numerRejestruSadowego, string numerSwift, string opis, string dodatkoweInformacje, string komentarz, string walidacja)
            : base(id, typ, imie, nazwisko, nazwa, ulica, numerDomu, numerLokalu, kodPocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzajDokumentuTozsamosci, numerDokumentuTozsamosci, numerKonta, numerRejestruSadowego, numerSwift, opis, dodatkoweInformacje, komentarz, walidacja)
        {
        }

        public KlientArchiwum(Klient klient, bool same)
            : base(klient, same)
        {
        }

        public Klient ToKlient()
        {
            return new Klient(this, false);
        }

        public new Queries Save(OstatnieId last)
        {
            if (this.id == 0)
            {
                this.id = last.IdKlientaArchiwum;
                last.UpdateIdKlientaArchiwum();
            }
            return this.Save("Klient_archiwum");
        }

        public static new KlientArchiwum Create(MySQLDriverCS.MySQLDataReader reader)
        {
            return new KlientArchiwum(Klient.Create(reader), true);
        }

        /// <summary>
        /// Klient archiwalny o danym id albo null, gdy go nie ma.
        /// </summary>
        public static new KlientArchiwum Create(long id)
        {
            Klient k = Create("Klient_archiwum", id);
            return k == null ? null : new KlientArchiwum(k, true);
        }
    }
}
