/*
 * Drives the editing of a notarial deed in an open Word document. Most commands first call
 * ReadAllElements, which rebuilds the cached elements (title, statistics, notary, deputy,
 * referent, date, persons, paragraphs, fees) from the document's bookmarks and variables. The
 * command then shows a dialog, writes the chosen element back with its Zapisz, or removes it with
 * Usun. The public element fields are only a cache of what the document stores, which is why they
 * are rebuilt before acting. RepertoriumSend turns the cache into a register activity and saves it
 * to the database, and InsertOldAkt rebuilds a deed from a parsed older-format file. Most commands
 * return early without a document, while ReadAllElements itself throws.
 */
using System;
using System.Collections.Generic;
using Word = Microsoft.Office.Interop.Word;
using System.Windows.Forms;

using FENLETEC.Controls.Shared;
using FENLETEC.Classes;
using FENLETEC.Classes.DataBase;

using FENLETEC.DB;

using FENLETEC.Edytor.Tools;
using FENLETEC.Edytor.Oplaty;

namespace FENLETEC.Edytor.Doc
{
    /// <summary>
    /// Holds one Word document together with the element objects read from it, and exposes the
    /// editor's commands on them.
    /// </summary>
    public class AKT3Document
    {
        /// <summary>
        /// Null when built with the parameterless constructor. Every command with a null check then
        /// does nothing, and ReadAllElements throws.
        /// </summary>
        private Word.Document dokument;
        /// <summary>
        /// These element fields mirror what ReadAllElements finds in the document. Each is cleared
        /// and refilled on every read, so a value set on them between reads is lost unless it was
        /// stored with Zapisz.
        /// </summary>
        public ElTytul Tytul;
        public ElStatystyka Statystyki;
        public ElNotariusz Notariusz;
        public ElZastepca Zastepca;
        public ElReferent Referent;
        public ElData Data;
        public ElOsoby Osoby;
        public ElParagrafy Paragrafy;
        public ElOplaty Oplaty;

        /// <summary>
        /// Builds empty element holders without a document and without touching Element.dokument,
        /// so a document set there earlier stays in place.
        /// </summary>
        public AKT3Document()
        {
            Tytul = new ElTytul();
            Statystyki = new ElStatystyka();
            Notariusz = new ElNotariusz();
            Zastepca = new ElZastepca();
            Referent = new ElReferent();
            Data = new ElData();
            Osoby = new ElOsoby();
            Paragrafy = new ElParagrafy();
            Oplaty = new ElOplaty();
        }

        /// <summary>
        /// Keeps the Word document and also publishes it to the element classes through
        /// Element.dokument.
        /// </summary>
        public AKT3Document(Word.Document dokument)
        {
            this.dokument = dokument;
            // Set through the type rather than through this instance, so it names the document
            // passed to whichever instance was most recently built with one.
            Element.dokument = dokument;
            Tytul = new ElTytul();
            Statystyki = new ElStatystyka();
            Notariusz = new ElNotariusz();
            Zastepca = new ElZastepca();
            Referent = new ElReferent();
            Data = new ElData();
            Osoby = new ElOsoby();
            Paragrafy = new ElParagrafy();
            Oplaty = new ElOplaty();
        }
        /// <summary>
        /// Marks the current selection as the deed title. The read comes first so Tytul starts from
        /// the stored title; Create then moves it onto the selection and Zapisz stores it.
        /// </summary>
        public void SelectTytul()
        {
            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            Tytul.Create(dokument.Application.Selection.Range);
            Tytul.Zapisz();
        }
        /// <summary>
        /// Reading first makes Usun act on the title actually stored in the document, not on a
        /// stale cache.
        /// </summary>
        public void DeleteTytul()
        {
            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            Tytul.Usun();

        }
        /// <summary>
        /// Seeds the statistics dialog with the main and other values as remapped by
        /// ReadAllElements. On OK the old stored values are removed before the new ones are saved.
        /// On Cancel the document is left as it is.
        /// </summary>
        public void SetStatystyka()
        {
            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            OkreslanieStatystykiForm statForm = new OkreslanieStatystykiForm();
            statForm.StatystykaGl = Statystyki.Glowna;
            statForm.StatystykiInne = Statystyki.Inne;
            if (statForm.ShowDialog() == DialogResult.OK)
            {
                Statystyki.Glowna = statForm.StatystykaGl;
                Statystyki.Inne = statForm.StatystykiInne;
                Statystyki.Usun();
                Statystyki.Zapisz();
                // Glowna is set to the dialog's value once more after saving, so the cached main
                // statistic ends as the user's choice.
                Statystyki.Glowna = statForm.StatystykaGl;
            }
        }
        /// <summary>
        /// One dialog covers the notary, deputy and referent ids, starting from the stored ones. On
        /// OK all three are saved, including any left unchanged.
        /// </summary>
        public void InsertNotariusz()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            WstawNotariuszaForm wstawNotr = new WstawNotariuszaForm();
            wstawNotr.IdNotariusza = Notariusz.Id;
            wstawNotr.IdZastepcy = Zastepca.Id;
            wstawNotr.IdReferenta = Referent.Id;
            if (wstawNotr.ShowDialog() == DialogResult.OK)
            {
                Notariusz.Id = wstawNotr.IdNotariusza;
                Zastepca.Id = wstawNotr.IdZastepcy;
                Referent.Id = wstawNotr.IdReferenta;
                Notariusz.Zapisz();
                Zastepca.Zapisz();
                Referent.Zapisz();
            }

        }
        /// <summary>
        /// Works from the cached date without a fresh read, so Data holds whatever the last
        /// ReadAllElements or InsertDate left there. On OK the new date is stored first and then
        /// written in words at the selection by WstawSlownie.
        /// </summary>
        public void InsertDate()
        {

            if (dokument == null)
            {
                return;
            }
            WstawDateForm dateForm = new WstawDateForm(Data.Value);
            if (dateForm.ShowDialog() == DialogResult.OK)
            {
                Data.Value = dateForm.Data;
                Data.Zapisz();
                Data.WstawSlownie(dokument.Application.Selection.Range);
            }

        }
        /// <summary>
        /// Removes the stored date and then empties the cache, in that order, so Usun still sees
        /// the date it must remove. No read happens here either.
        /// </summary>
        public void DeleteDate()
        {
            if (dokument == null)
            {
                return;

            }
            Data.Usun();
            Data.Clear();
        }
        /// <summary>
        /// Turns selected text into a person. Person elements already inside the selection are
        /// dropped first so the new one does not overlap them, and then Create builds the person
        /// from the selection.
        /// </summary>
        public void SelectPerson()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            // The new element starts empty; Create fills its name, surname and description from
            // the selected range.
            ElOsoba o = new ElOsoba();
            Osoby.DelInRange(dokument.Application.Selection.Range);
            o.Create(dokument.Application.Selection.Range);
            // The length test holds only when Imie is non-empty. A selection that gave no first
            // name is rejected with a message asking the user to select again.
            if (o != null && o.Imie.Length + o.Nazwisko.Length > o.Nazwisko.Length)
            {
                // The person joins the cached list before the dialog opens, so it stays in the
                // list even on Cancel. Only OK stores it through Zapisz.
                Osoby.Add(o);
                KlientForm26 EKForm = new KlientForm26();
                Klient k = new Klient();
                k.Nazwisko = o.Nazwisko;
                k.Imie = o.Imie;
                k.Opis = o.Opis;
                EKForm.Klient = k;
                if (EKForm.ShowDialog() == DialogResult.OK)
                {
                    k = EKForm.Klient;
                    o.Nazwisko = k.Nazwisko;
                    o.Imie = k.Imie;
                    o.Opis = k.Opis;
                    // Wstaw at the selection runs only when the dialog returns an empty
                    // description. Either way, Zapisz then stores the edited names and
                    // description.
                    if (EKForm.Klient.Opis.Length == 0)
                    {
                        o.Wstaw(dokument.Application.Selection.Range);
                    }
                    o.Zapisz();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(@"Problemy z tekstem proszę zaznaczyć ponownie");
            }
        }
        /// <summary>
        /// Inserts an empty person at the cursor. The selected text is deleted, fees and persons
        /// lying in the selection are dropped so that no marked element overlaps the new one, and
        /// the new person is then created, listed and stored.
        /// </summary>
        public void InsertPerson()
        {

            if (dokument == null)
            {
                return;
            }
            dokument.Application.Selection.Range.Text = "";
            dokument.Application.Selection.Range.Start = dokument.Application.Selection.Range.End;
            ReadAllElements();
            ElOsoba o = new ElOsoba();
            // Fees are cleared from the range as well as persons here, which SelectPerson does not
            // do.
            Oplaty.DelInRange(dokument.Application.Selection.Range);
            Osoby.DelInRange(dokument.Application.Selection.Range);
            o.Create(dokument.Application.Selection.Range);
            Osoby.Add(o);
            o.Zapisz();
        }
        /// <summary>
        /// The client is chosen in the database dialog first. Only on OK is the selection cleared
        /// and a person created there.
        /// </summary>
        public void InsertPersonDB()
        {

            if (dokument == null)
            {
                return;
            }

            KlientForm26 EKForm = new KlientForm26();

            if (EKForm.ShowDialog() == DialogResult.OK)
            {

                dokument.Application.Selection.Range.Text = "";
                dokument.Application.Selection.Range.Start = dokument.Application.Selection.Range.End;
                ReadAllElements();
                ElOsoba o = new ElOsoba();
                o.Create(dokument.Application.Selection.Range);
                Klient k = EKForm.Klient;
                o.Nazwisko = k.Nazwisko;
                o.Imie = k.Imie;
                // Writing into NazwiskoRange and ImieRange puts the names into the document text,
                // not only into the element fields set just above.
                o.NazwiskoRange.Text = k.Nazwisko;
                o.ImieRange.Text = k.Imie;
                // The description is copied to the element and the document only when the client
                // has one; otherwise the text from Create stays.
                if (k.Opis.Length > 0)
                {
                    o.Opis = k.Opis;
                    o.TextRange.Text = k.Opis;
                }
                Osoby.Add(o);
                o.Zapisz();
            }
        }
        /// <summary>
        /// No document check precedes the read, so without a document ReadAllElements throws here.
        /// The list form is shown over the freshly read Osoby, and nothing is saved here after it
        /// closes.
        /// </summary>
        public void DeletePerson()
        {
            ReadAllElements();
            OsobaListaForm olf = new OsobaListaForm(Osoby);
            olf.ShowDialog();
        }
        /// <summary>
        /// Marks the selection as a register paragraph: the paragraph is created over the
        /// selection, added to the list and stored. InsertParagraf runs the same steps.
        /// </summary>
        public void SelectParagraf()
        {
            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            ElParagraf par = new ElParagraf();
            par.Create(dokument.Application.Selection.Range);
            Paragrafy.Add(par);
            par.Zapisz();
        }
        public void InsertParagraf()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            ElParagraf par = new ElParagraf();
            par.Create(dokument.Application.Selection.Range);
            Paragrafy.Add(par);
            par.Zapisz();
        }
        /// <summary>
        /// Shows the paragraph list form over the freshly read Paragrafy. Nothing is saved here
        /// after it closes.
        /// </summary>
        public void DeleteParagraf()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            ParagrafListaForm prf = new ParagrafListaForm(Paragrafy);
            prf.ShowDialog();
        }
        /// <summary>
        /// Turns the selection into a fee through the edit form. Fees already inside the selection
        /// are dropped first, and the new element is created over the selection before the form
        /// sees it.
        /// </summary>
        public void SelectOplata()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            ElOplata opl = new ElOplata();
            Oplaty.DelInRange(dokument.Application.Selection.Range);
            opl.Create(dokument.Application.Selection.Range);
            OplataEdycjaForm oef = new OplataEdycjaForm(opl);
            if (oef.ShowDialog() == DialogResult.OK)
            {
                // On OK the provisional element's marks are removed with Usun, and the form's
                // Oplata, which may be a different object, is added and saved in its place. On
                // Cancel nothing is saved, and the fees dropped by DelInRange are not put back.
                opl.Usun();
                opl = oef.Oplata;

                Oplaty.Add(opl);
                opl.Zapisz();
            }
        }
        /// <summary>
        /// The single-fee insert commands share one pattern: read, delete the selected text, create
        /// an empty fee of one kind at the selection, add it, save it, and recolour all fees with
        /// PokolorojOplaty.
        /// </summary>
        public void InsertOplataNotarialna()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            ElOplata oplata = new ElOplata();
            oplata.Rodzaj = RodzajOplaty.oplata_notarialna;
            dokument.Application.Selection.Text = "";
            oplata.Create(dokument.Application.Selection.Range);
            Oplaty.Add(oplata);
            oplata.Zapisz();
            Oplaty.PokolorojOplaty();
        }
        /// <summary>
        /// Works like the other fee inserts but then recomputes the new VAT fee. It sorts the fees,
        /// moves the cursor to the start of the new fee's amount so that PrzeliczVAT finds it, and
        /// puts the cursor back afterwards.
        /// </summary>
        public void InsertPodatekVAT()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            ElOplata oplata = new ElOplata();
            oplata.Rodzaj = RodzajOplaty.oplata_vat;
            dokument.Application.Selection.Text = "";
            oplata.Create(dokument.Application.Selection.Range);
            Oplaty.Add(oplata);
            oplata.Zapisz();
            // PrzeliczVAT pairs a VAT fee with its neighbour in list order, so the list must first
            // match document order.
            Oplaty.SortByLocation();
            // Duplicate gives an independent range, so the old position survives the SetRange
            // calls that follow.
            Word.Range oldRange = dokument.Application.Selection.Range.Duplicate;
            // A collapsed selection, which Word reports with one character of Text, is what
            // PrzeliczVAT requires.
            dokument.Application.Selection.SetRange(oplata.KwotaRange.Start, oplata.KwotaRange.Start);
            PrzeliczVAT();
            dokument.Application.Selection.SetRange(oldRange.Start, oldRange.Start);
            Oplaty.PokolorojOplaty();
        }
        /// <summary>
        /// Needs a document: there is no early return, so without one ReadAllElements throws.
        /// </summary>
        public void InsertOplataSadowa()
        {
            ReadAllElements();
            ElOplata oplata = new ElOplata();
            oplata.Rodzaj = RodzajOplaty.oplata_sadowa;
            dokument.Application.Selection.Text = "";
            oplata.Create(dokument.Application.Selection.Range);
            Oplaty.Add(oplata);
            oplata.Zapisz();
            Oplaty.PokolorojOplaty();
        }
        public void InsertOplataSkarbowa()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            ElOplata oplata = new ElOplata();
            oplata.Rodzaj = RodzajOplaty.oplata_skarbowa;
            dokument.Application.Selection.Text = "";
            oplata.Create(dokument.Application.Selection.Range);
            Oplaty.Add(oplata);
            oplata.Zapisz();
            Oplaty.PokolorojOplaty();
        }
        public void InsertOplataSD()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            ElOplata oplata = new ElOplata();
            oplata.Rodzaj = RodzajOplaty.oplata_sd;
            dokument.Application.Selection.Text = "";
            oplata.Create(dokument.Application.Selection.Range);
            Oplaty.Add(oplata);
            oplata.Zapisz();
            Oplaty.PokolorojOplaty();
        }
        public void InsertOplataPCC()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            ElOplata oplata = new ElOplata();
            oplata.Rodzaj = RodzajOplaty.oplata_pcc;
            dokument.Application.Selection.Text = "";
            oplata.Create(dokument.Application.Selection.Range);
            Oplaty.Add(oplata);
            oplata.Zapisz();
            Oplaty.PokolorojOplaty();
        }
        public void InsertOplataZaKW()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            ElOplata oplata = new ElOplata();
            oplata.Rodzaj = RodzajOplaty.oplata_zakw;
            dokument.Application.Selection.Text = "";
            oplata.Create(dokument.Application.Selection.Range);
            Oplaty.Add(oplata);
            oplata.Zapisz();
            Oplaty.PokolorojOplaty();
        }

        /// <summary>
        /// Inserts one empty fee of every kind except none and suma, each at the selection, all in
        /// one group. The first fee gets its group during Oplaty.Add, and that group is copied onto
        /// every later fee before its own Add.
        /// </summary>
        public void InsertGrupaOplat()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            int idGrupy = 0;
            // Enum.GetValues returns the kinds in order of their numeric values, so the fees are
            // inserted in that order.
            foreach (RodzajOplaty r in Enum.GetValues(typeof(RodzajOplaty)))
            {
                if (r != RodzajOplaty.none && r != RodzajOplaty.suma)
                {
                    ElOplata opl = new ElOplata();
                    opl.Rodzaj = r;
                    dokument.Application.Selection.Text = "";
                    opl.Create(dokument.Application.Selection.Range);
                    // Example: if Add gives the first fee group 3, idGrupy becomes 3 and every
                    // following fee is set to 3 before being added. If Add left the first fee at
                    // 0, the next fee would be handled as the first again.
                    if (idGrupy != 0)
                    {
                        opl.Gr = idGrupy;
                    }
                    Oplaty.Add(opl);
                    if (idGrupy == 0)
                    {
                        idGrupy = opl.Gr;
                    }
                    opl.Zapisz();
                }
            }
            Oplaty.PokolorojOplaty();
        }
        /// <summary>
        /// Collects the fees touching the selection and passes them to the fee database form. On OK
        /// each fee in the form's Eol list is added and saved. With no fee selected it only shows a
        /// message. The fees are recoloured in both cases.
        /// </summary>
        public void SendOplatyDB()
        {

            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            // The selection is taken through the shared Element.dokument rather than through this
            // instance's dokument.
            List<ElOplata> oplaty = Oplaty.Find(Element.dokument.Application.Selection.Range);
            if (oplaty.Count > 0)
            {
                BazaOplatForm bof = new BazaOplatForm(oplaty);
                DialogResult dr = bof.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    foreach (ElOplata opl in bof.Eol)
                    {
                        Oplaty.Add(opl);
                        opl.Zapisz();
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(@"Nie zaznaczono opłat");
            }

            Oplaty.PokolorojOplaty();
        }
        /// <summary>
        /// Joins all fees touching the selection into one new group. Each fee is unmarked and taken
        /// out of the list, then added back. The first is re-added with group 0 so that Add assigns
        /// it a group, that number is given to each later fee, and each fee is saved again. Group
        /// and fee colours are refreshed even when nothing was selected.
        /// </summary>
        public void SelectOplataGrupa()
        {
            if (dokument == null)
            {
                return;
            }
            ReadAllElements();
            List<ElOplata> oplata = Oplaty.Find(dokument.Application.Selection.Range);
            if (oplata.Count > 0)
            {
                int grupa = 0;
                foreach (ElOplata elOplata in oplata)
                {
                    elOplata.Usun();
                    Oplaty.Remove(elOplata);
                    if (grupa == 0)
                    {
                        // Example: with selected fees in groups 2, 5 and 5, the first is re-added
                        // with 0 and receives a group from Add, say 7, and the other two are then
                        // set to 7.
                        elOplata.Gr = 0;
                        Oplaty.Add(elOplata);
                        grupa = elOplata.Gr;
                    }
                    else
                    {
                        elOplata.Gr = grupa;
                        Oplaty.Add(elOplata);
                    }
                    elOplata.Zapisz();
                }
            }
            Oplaty.PokolorojGrupy();
            Oplaty.PokolorojOplaty();
        }
        /// <summary>
        /// Shows the fee database form with no fees passed in. On OK it inserts each fee from Eol
        /// at the selection, chaining their groups. No read happens first, so the fees join the
        /// current cache. Each fee is added to the list before Create places it, the reverse of the
        /// Insert fee commands.
        /// </summary>
        public void DeleteOplataDB()
        {

            if (dokument == null)
            {
                return;
            }
            BazaOplatForm bof = new BazaOplatForm();
            DialogResult dr = bof.ShowDialog();
            if (dr == DialogResult.OK)
            {
                int idGrupy = 0;
                foreach (ElOplata opl in bof.Eol)
                {
                    // The fees of the stored group share the first one's group, as in InsertGrupaOplat.
                    opl.Gr = idGrupy;
                    Oplaty.Add(opl);
                    idGrupy = opl.Gr;
                    // Every fee is created over the same selection range; the selection is not
                    // moved between fees here.
                    opl.Create(dokument.Application.Selection.Range);
                    opl.Zapisz();
                }
            }
        }
        /// <summary>
        /// Recomputes a VAT fee from the notarial fee that precedes it when the cursor sits in
        /// either fee of the pair. It scans the cached fees in list order, so the list must already
        /// be sorted by position, as ReadAllElements and InsertPodatekVAT leave it. The scan stops
        /// at the first notarial or VAT fee under the cursor, whether or not a pair is found.
        /// </summary>
        public void PrzeliczVAT()
        {
            if (dokument == null)
            {
                return;
            }
            // Only a cursor or a one-character selection passes; a selection of two or more
            // characters does nothing.
            if (dokument.Application.Selection.Text.Length == 1)
            {
                ElOplata ol = null;
                ElOplata olv = null;
                for (int i = 0; i < Oplaty.Count; i++)
                {
                    ElOplata o = Oplaty[i];
                    if (o.Rodzaj == RodzajOplaty.oplata_notarialna && o.PartInRange(dokument.Application.Selection.Range))
                    {
                        ol = o;
                        if (Oplaty.Count > i + 1)
                        {
                            if (Oplaty[i + 1].Rodzaj == RodzajOplaty.oplata_vat)
                            {
                                // VAT amount = notarial amount × rate / 100, in decimal: 1000.00
                                // at a TaxStawka of 23 gives 230.00. The VAT fee is then unmarked,
                                // moved into the notarial fee's group and stored again, so the two
                                // fees share a group.
                                Oplaty[i + 1].Kwota = ol.Kwota * Convert.ToDecimal(Oplaty[i + 1].TaxStawka) / 100m;
                                Oplaty[i + 1].Usun();
                                Oplaty[i + 1].Gr = ol.Gr;
                                Oplaty[i + 1].Zapisz();
                                Oplaty.PokolorojGrupy();
                                Oplaty.PokolorojOplaty();
                                return;
                            }
                        }
                        // A notarial fee under the cursor with no VAT fee directly after it ends
                        // the scan without any change.
                        break;
                    }
                    else
                    {
                        if (o.Rodzaj == RodzajOplaty.oplata_vat && o.PartInRange(dokument.Application.Selection.Range))
                        {
                            olv = o;
                            if (i > 0)
                            {
                                if (Oplaty[i - 1].Rodzaj == RodzajOplaty.oplata_notarialna)
                                {
                                    // Same formula with the roles swapped: the cursor is in the
                                    // VAT fee, and the fee before it in the list is notarial.
                                    olv.Kwota = Oplaty[i - 1].Kwota * Convert.ToDecimal(olv.TaxStawka) / 100m;
                                    olv.Usun();
                                    olv.Gr = Oplaty[i - 1].Gr;
                                    olv.Zapisz();
                                    Oplaty.PokolorojGrupy();
                                    Oplaty.PokolorojOplaty();
                                    return;
                                }
                            }
                            break;
                        }
                    }

                }

            }
        }
        /// <summary>
        /// Opens the number-in-words form. With no real selection it looks back from the cursor for
        /// the last number token; otherwise it passes the selected text. It works through
        /// Connect.mWordApp instead of dokument and does not check for a document.
        /// </summary>
        public void InsertDateNumber2()
        {

            // The cursor branch needs at most one selected character and a cursor past position 3.
            // A cursor at 0 to 3 falls to the else branch, which passes the one-character text.
            if (Connect.mWordApp.Application.Selection.Text.Length < 2 && Connect.mWordApp.Application.Selection.Start > 3)
            { // wywołanie okna z ostatnią liczbą z lewej strony kursora
                Word.Range przedKursorem = Connect.mWordApp.Application.Selection.Range.Duplicate;
                // Looks at up to 16 characters before the cursor. At position 10 the start would
                // be -6, so it is clamped to 0, giving 10 characters.
                przedKursorem.Start = przedKursorem.Start - 16;
                if (przedKursorem.Start < 0)
                {
                    przedKursorem.Start = 0;
                }
                FENLETEC.Classes.TextTools.TATokens tokens = new FENLETEC.Classes.TextTools.TATokens();
                tokens.Text = przedKursorem.Text;
                tokens.Tokenize();
                if (tokens.Count > 0)
                {
                    // Tokens are scanned from the last one, so the listed numeric kind nearest the
                    // cursor wins. If none is found, no form opens.
                    for (int i = tokens.Count - 1; i >= 0; i--)
                    {
                        if ((tokens[i].Rodzaj == FENLETEC.Classes.TextTools.TERodzajEnum.liczba_slownaMa) ||
                            (tokens[i].Rodzaj == FENLETEC.Classes.TextTools.TERodzajEnum.liczba_slownaWz) ||
                            (tokens[i].Rodzaj == FENLETEC.Classes.TextTools.TERodzajEnum.liczbaMiano) ||
                            (tokens[i].Rodzaj == FENLETEC.Classes.TextTools.TERodzajEnum.liczbaRok) ||
                            (tokens[i].Rodzaj == FENLETEC.Classes.TextTools.TERodzajEnum.liczbaMiesiac) ||
                            (tokens[i].Rodzaj == FENLETEC.Classes.TextTools.TERodzajEnum.liczbaPeselNip) ||
                            (tokens[i].Rodzaj == FENLETEC.Classes.TextTools.TERodzajEnum.liczba))
                        {
                            FENLETEC.Edytor.Tools.WstawSlownieForm2 ws = new FENLETEC.Edytor.Tools.WstawSlownieForm2();
                            ws.Text = tokens[i].Text;
                            // TylkoSlownie is set only in this branch. The form is shown modeless
                            // and brought to the front.
                            ws.TylkoSlownie = true;
                            ws.Show();
                            ws.Activate();
                            return;
                        }
                    }
                }
            }
            else
            {//wywołanie okna z zaznaczoną liczbą.
                FENLETEC.Edytor.Tools.WstawSlownieForm2 ws = new FENLETEC.Edytor.Tools.WstawSlownieForm2();
                ws.Text = Connect.mWordApp.Application.Selection.Text;
                ws.Show();
                ws.Activate();
            }
        }
        public void InsertTextDB()
        {
            // The form is shown modeless, and the method returns at once.
            WstawTekstForm wtf = new WstawTekstForm();
            wtf.Show();
        }
        /// <summary>
        /// Sends the deed to the register. After optional symbol clean-up it rereads the elements,
        /// fills in a default notary, and puts paragraphs, fees and persons into document order
        /// when the configuration asks for it. The user then confirms in ZapiszDoRepertoriumForm.
        /// On OK it builds one register activity with its clients, kinds and fee groups, and saves
        /// it under the id handled by OstatnieId.
        /// </summary>
        public void RepertoriumSend()
        {
            // ReplaceSymbols runs before the read and covers only the current selection range.
            if (FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.CzyscSymbole)
            {
                ReplaceSymbols();
            }
            ReadAllElements();
            // An Id below 1 means no notary is stored. The configured default replaces it unless
            // that default is -1, and the old mark is removed before the new id is saved.
            if (Notariusz.Id < 1 && FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.IdDefaultNot != -1)
            {
               Notariusz.Usun();
               Notariusz.Id = FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.IdDefaultNot;
               Notariusz.Zapisz();
            }
            // When the configuration does not keep insertion order, each list is bubble-sorted by
            // start position in Count - 1 passes of adjacent swaps. For starts 40, 10, 25 the
            // first pass already gives 10, 25, 40. Paragraphs sort by Range; fees and persons sort
            // by TextRange.
            if (FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.KolParagrafowWgWstawiania == false && Paragrafy.Count > 1)
            {
                for (int i = 1; i < Paragrafy.Count; i++)
                {
                    for (int j = 1; j < Paragrafy.Count; j++)
                    {
                        if (Paragrafy[j - 1].Range.Start > Paragrafy[j].Range.Start)
                        {
                            ElParagraf p = Paragrafy[j - 1];
                            Paragrafy[j - 1] = Paragrafy[j];
                            Paragrafy[j] = p;
                        }
                    }
                }
            }

            if (FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.KolOplatWgWstawiania == false && Oplaty.Count > 1)
            {
                for (int i = 1; i < Oplaty.Count; i++)
                {
                    for (int j = 1; j < Oplaty.Count; j++)
                    {
                        if (Oplaty[j - 1].TextRange.Start > Oplaty[j].TextRange.Start)
                        {
                            ElOplata o = Oplaty[j - 1];
                            Oplaty[j - 1] = Oplaty[j];
                            Oplaty[j] = o;
                        }
                    }
                }
            }
            if (FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.KolOsobWgWstawiania == false && Osoby.Count > 1)
            {
                for (int i = 1; i < Osoby.Count; i++)
                {
                    for (int j = 1; j < Osoby.Count; j++)
                    {
                        if (Osoby[j - 1].TextRange.Start > Osoby[j].TextRange.Start)
                        {
                            ElOsoba o = Osoby[j - 1];
                            Osoby[j - 1] = Osoby[j];
                            Osoby[j] = o;
                        }
                    }
                }
            }

            // The form receives this instance, so it works with the sorted lists.
            ZapiszDoRepertoriumForm zdrf = new ZapiszDoRepertoriumForm(this);
            if (zdrf.ShowDialog() == DialogResult.OK)
            {
                OstatnieId OID = new OstatnieId();
                FENLETEC.Classes.BasicData.CzynnoscRepertorium CZYN = new FENLETEC.Classes.BasicData.CzynnoscRepertorium(); // czynność
                try
                {
                    // IdCzynnosci and DataRepertorium are read only after Load; they give the
                    // activity's number and its register date.
                    OID.Load();
                    // The number text joins the active document's name, _Czynność_ and the id:
                    // Akt.docx with id 42 gives Akt.docx_Czynność_42.
                    CZYN.Dane.NumerRepertorium = new FENLETEC.Classes.BasicData.NumerRepertorium(FENLETEC.Classes.BasicData.NumerRepertorium.TypNumeruRepertorium.Podstawowy, Connect.mWordApp.ActiveDocument.Name + "_Czynność_" + OID.IdCzynnosci.ToString());
                    CZYN.Dane.Data = OID.DataRepertorium;
                    CZYN.Dane.ZnacznikCzasu = System.DateTime.Now;
                    CZYN.Dane.Status = FENLETEC.Classes.BasicData.StatusCzynnosci.Typ.DZISIEJSZY; // czynność z modułu edytora powinna być obowiązująca
                    // With TytolWKrTresciCzynn set, the title is put in front of the content,
                    // separated by a CRLF.
                    if (FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.TytolWKrTresciCzynn == false)
                    {
                        CZYN.Dane.Tresc = zdrf.trescRichTextBox.Text;
                    }
                    else
                    {
                        CZYN.Dane.Tresc = zdrf.tytul + "\r\n" + zdrf.trescRichTextBox.Text;
                    }
                    // Author and remarks come from fixed rows 2 and 5 of the form's list view,
                    // second column. A change to that list's row order changes what is stored.
                    CZYN.Dane.Autor = zdrf.listView1.Items[2].SubItems[1].Text;
                    CZYN.Dane.Uwagi = zdrf.listView1.Items[5].SubItems[1].Text;
                    CZYN.Dane.Tytul = zdrf.tytul;
                    CZYN.Dane.IdUslugodawcy = Notariusz.Id;
                    CZYN.Dane.IdZastUslugodawcy = Zastepca.Id;
                    CZYN.Dane.IdReferentaCzynnosci = Referent.Id;
                    // dodawanie klientów do czynności
                    foreach (ElOsoba o in Osoby)
                    {
                        string opis = o.Opis;
                        opis = opis.Replace('\u001F'.ToString(), "");
                        opis = opis.Replace('\u000B'.ToString(), " ");
                        opis = FENLETEC.Classes.TextTools.StringUtils.RemDoubled(opis, '-', 2);
                        CZYN.Klienci.Add(new KlientArchiwum(0, "01", o.Imie, o.Nazwisko, "", "", "", "", "", "", "", "", "", 1, "", "", "", "", "", "DO", "", "", "", "", opis, "","", ""));
                    }// koniec dodawania klientów

                    //dodawanie rodzajów do czynności
                    FENLETEC.Classes.DataBase.Rodzaj r;
                    // The kind ids passed to Get are the remapped statistic numbers from
                    // ReadAllElements. The main one is flagged CzyNadrzedny and the others are
                    // not. A main value of 0 or less adds no main kind.
                    FENLETEC.Classes.BasicData.ListaDostepnychRodzajow rodzLista = FENLETEC.Classes.BasicData.ListaDostepnychRodzajow.Create();
                    if (Statystyki.Glowna > 0)
                    { // jeżeli ma statystykę to dodaj do niej
                        r = new FENLETEC.Classes.DataBase.Rodzaj(rodzLista.Get(Statystyki.Glowna));
                        r.CzyNadrzedny = true;
                        CZYN.Rodzaje.Add(r);
                    }
                    foreach (int i in Statystyki.Inne)
                    {
                        r = new FENLETEC.Classes.DataBase.Rodzaj(rodzLista.Get(i));
                        r.CzyNadrzedny = false;
                        CZYN.Rodzaje.Add(r);
                    }// koniec dodawania rodzajów

                    //dodnweywanie opłat do czynności
                    if (zdrf.oplaty.Count == 0)
                    {
                        // With no fee groups from the form, one default Oplata is still added.
                        CZYN.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata());
                    }
                    else
                    {
                        string sd, pcc, skw, sw, zakw;
                        foreach (DaneGrupyOplat dgo in zdrf.oplaty)
                        {
                            // Each Y/N flag becomes Y only when its amount is above zero. The flag
                            // passed between pcc and skw is always N.
                            sd = "N";
                            pcc = "N";
                            skw = "N";
                            sw = "N";
                            zakw = "N";
                            if (dgo.sdKwota > 0.0m)
                            {
                                sd = "Y";
                            }
                            if (dgo.pccKwota > 0.0m)
                            {
                                pcc = "Y";
                            }
                            if (dgo.skarbowaKwota > 0.0m)
                            {
                                skw = "Y";
                            }
                            if (dgo.sadowaKwota > 0.0m)
                            {
                                sw = "Y";
                            }
                            if (dgo.zaKWKwota > 0.0m)
                            {
                                zakw = "Y";
                            }
                            // A negative SD tax group is stored as 0.
                            int grupaPodatkowaSD = 0;
                            if (dgo.grupaPodatkowaSD > 0)
                            {
                                grupaPodatkowaSD = dgo.grupaPodatkowaSD;
                            }
                            double staw = Convert.ToDouble(dgo.stawkaPCC);
                            // The VAT type id follows the rate: a negative rate gives 3, 0 gives
                            // 4, 7 gives 5, 22 gives 6 and 23 gives 7. Any other rate, for example
                            // 8, keeps the starting value 6.
                            int tid = 6;
                            if (dgo.vatStawka < 0)
                            {
                                tid = 3; // vat zw
                            }
                            else if (dgo.vatStawka == 0)
                            {
                                tid = 4; // vat 0%
                            }
                            else if (dgo.vatStawka == 7)
                            {
                                tid = 5; // vat 7%
                            }
                            else if (dgo.vatStawka == 22)
                            {
                                tid = 6; // vat 22%
                            }
                            else if (dgo.vatStawka == 23)
                            {
                                tid = 7; // vat 23%
                            }

                            // All decimal amounts are converted to double for the database Oplata.
                            // The trailing arguments are the flags built above and fixed zeros.
                            CZYN.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata(0,
                                       Convert.ToDouble(dgo.wartoscPrzedmiotu),
                                       grupaPodatkowaSD,
                                        Convert.ToDouble(dgo.sdKwota),
                                        staw,
                                        Convert.ToDouble(dgo.pccKwota),
                                        Convert.ToDouble(dgo.skarbowaKwota),
                                        Convert.ToDouble(dgo.sadowaKwota),
                                        Convert.ToDouble(dgo.zaKWKwota),
                                        Convert.ToDouble(dgo.notarialnaKwota),
                                        tid,
                                        Convert.ToDouble(dgo.vatStawka),
                                        Convert.ToDouble(dgo.vatKwota),
                                        0.0d,
                                        sd,
                                        pcc,
                                        "N",
                                        skw,
                                        sw,
                                        zakw,
                                        0,
                                        0,
                                        0,
                                        0,
                                        0,
                                        0));
                        }
                    }// koniec dodawania opłat
                    //zapisz czynnosc
                    try
                    {
                        // The inner catch handles database failures and releases the reserved id.
                        // The outer catch covers errors that happen while building the activity,
                        // before anything is saved, and releases the id too.
                        FENLETEC.Classes.DataBase.DataBaseEx.Query(CZYN.Save(OID, CZYN.Dane.NumerRepertorium.ToString(true)));
                        // Save is reached only when the query did not throw, so a failed write
                        // never confirms the id.
                        OID.Save();
                        MessageBox.Show(@"Dodanie dokumentu do repertorium powiodło się", @"Zakończono dodawanie dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception e1)
                    {
                        OID.Abort();
                        MessageBox.Show(@"Nie zapisano dokumentu w repertorium!" + "\n\n" + @"Wystąpił błąd:" + "\n\n" + e1.Message, @"Błąd zapisu dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                catch (Exception e1)
                {
                    OID.Abort();
                    MessageBox.Show(@"Nie zapisano dokumentu w repertorium!" + "\n\n" + @"Wystąpił błąd:" + "\n\n" + e1.Message, @"Błąd zapisu dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        /// <summary>
        /// Lets the user pick one .akt or .not file, parses it, and imports it only when its
        /// version is 5 or higher. The folder of the picked file is remembered in the editor
        /// configuration whatever the import outcome.
        /// </summary>
        public void InsertOldAkt()
        {
            FENLETEC.Classes.Configuration.Edytor.Edytor e = FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor;

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // The stored folder is used as the start folder only when it is non-empty.
            if (e.OldAktImportFolder != "")
            {
                openFileDialog1.CheckPathExists = true;
                openFileDialog1.InitialDirectory = e.OldAktImportFolder;
            }
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Multiselect = false;
            openFileDialog1.DefaultExt = "not;akt";
            openFileDialog1.Filter = "Pliki edytora (*.akt;*.not) |*.akt;*.not";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FENLETEC.Classes.OldDocument od = new FENLETEC.Classes.OldDocument();
                od.ParseOld(openFileDialog1.FileName);
                if (od != null)
                {
                    if (od.wersja >= 5)
                    {
                        // The import runs on the shared Connect.AKT3doc instance, which need not
                        // be this one, and its bool result is not used.
                        Connect.AKT3doc.InsertOldAkt(od);
                    }
                    else
                    {
                        MessageBox.Show("Mozna importowac tylko pliki od wersji  5 !!!", "Error");
                    }
                }
                // Keeps the path up to and including the last backslash. For C:\akty\a.akt, ind is
                // 7 and the 5 characters after it are removed, leaving C:\akty\. The value is set
                // on the configuration object but not written out here.
                int ind = openFileDialog1.FileName.LastIndexOf("\\");
                if (ind > 0)
                {
                    int length = (openFileDialog1.FileName.Length);
                    if (length > 0)
                    {
                        e.OldAktImportFolder = openFileDialog1.FileName.Remove(ind + 1, length - ind - 1);
                    }
                }
            }
        }
        public void OptionsForm()
        {
            FENLETEC.Edytor.Tools.UstawieniaForm optionsForm = new FENLETEC.Edytor.Tools.UstawieniaForm();
            optionsForm.ShowDialog();
        }
        /// <summary>
        /// Edits the database address and name. On OK the configuration is written, and BD.SBD is
        /// replaced by a new connection object built with the default user and password. Any
        /// exception is shown as a message.
        /// </summary>
        public void RepIPConfig()
        {
            try
            {
                FENLETEC.Edytor.Tools.IPForm ipForm = new FENLETEC.Edytor.Tools.IPForm();
                ipForm.IP = FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.Ip;
                ipForm.Baza = FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.Baza;
                if (ipForm.ShowDialog() == DialogResult.OK)
                {
                    FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.Ip = ipForm.IP;
                    FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.Baza = ipForm.Baza;
                    FENLETEC.Classes.Configuration.EdytorConfiguration.WriteConfiguration(false);
                    // The shared BD.SBD is replaced at once, so later calls through it use the new
                    // address.
                    FENLETEC.DB.BD.SBD = new FENLETEC.DB.BD(ipForm.IP, ipForm.Baza, FENLETEC.DB.BD.DomyslnyUzytkownik, FENLETEC.DB.BD.DomyslneHaslo);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }
        public void RepertoriumSendFileToDB()
        {
        }
        /// <summary>
        /// Fills the rest of the line with dashes. The usable width is the page width minus both
        /// margins, for example 595 − 70 − 70 = 455 points. The selected paragraphs get one
        /// right-aligned tab stop with a dash leader at that width, and then a tab is typed.
        /// </summary>
        public void InsertLineToEnd()
        {
            object tabAlignment = Word.WdTabAlignment.wdAlignTabRight;
            object tabLeader = Word.WdTabLeader.wdTabLeaderDashes;

            Word.PageSetup ps = dokument.PageSetup;
            float fWidth = ps.PageWidth - ps.LeftMargin - ps.RightMargin;

            // ClearAll comes first so that the new stop is the only one and the typed tab runs
            // straight to the margin.
            dokument.Application.Selection.Paragraphs.TabStops.ClearAll();

            dokument.Application.Selection.Paragraphs.TabStops.Add(fWidth, ref tabAlignment, ref tabLeader);
            dokument.Application.Selection.TypeText(Convert.ToString('\t'));
        }
        public void ShowAbout()
        {
            Tools.About about = new Tools.About(true);
            about.ShowDialog();
        }
        #region implementacja niewidocznych metod

        /// <summary>
        /// Rebuilds every element cache from the document. All holders are emptied first. Bookmarks
        /// then give the ranged elements (title, persons, paragraphs, fees), and document variables
        /// give the valued ones (statistics, notary, deputy, referent, date, fee data). Finally
        /// inconsistent entries are dropped, and the fees are renumbered and sorted by position.
        /// </summary>
        public void ReadAllElements()
        {

            if (dokument != null)
            {
                Tytul.Clear();
                Statystyki.Clear();
                Notariusz.Clear();
                Zastepca.Clear();
                Referent.Clear();
                Data.Clear();
                Osoby.Clear();
                Paragrafy.Clear();
                Oplaty.Clear();
                foreach (Word.Bookmark b in dokument.Bookmarks)
                {
                    // Element.GetType decides the kind from the name alone. Names of kinds not
                    // handled here fall through the switch and are ignored.
                    TypElementu te = Element.GetType(b.Name);
                    switch (te)
                    {
                        case TypElementu.Tytul:
                            Tytul.Create(b.Range);
                            break;
                        case TypElementu.Osoba:
                            Osoby.AddBookmark(b);
                            break;
                        case TypElementu.Paragraf:
                            Paragrafy.AddBookmark(b);
                            break;
                        // Fees are collected from both bookmarks and variables, through
                        // AddBookmark here and AddVariable in the next loop.
                        case TypElementu.Oplata:
                            Oplaty.AddBookmark(b);
                            break;
                    }
                }
                foreach (Word.Variable v in dokument.Variables)
                {
                    TypElementu te = Element.GetType(v.Name);
                    switch (te)
                    {
                        case TypElementu.Statystyka:
                            Statystyki.Add(v);
                            break;
                        case TypElementu.Notariusz:
                            // Notary, deputy and referent variables hold integer ids.
                            // Convert.ToInt32 throws if one holds other text, and that ends the
                            // read.
                            Notariusz.Create(Convert.ToInt32(v.Value));
                            break;
                        case TypElementu.Zastepca:
                            Zastepca.Create(Convert.ToInt32(v.Value));
                            break;
                        case TypElementu.Referent:
                            Referent.Create(Convert.ToInt32(v.Value));
                            break;
                        case TypElementu.Data:
                            Data.Create(v);
                            break;
                        case TypElementu.Oplata:
                            Oplaty.AddVariable(v);
                            break;
                    }
                }
                // ClearWithErrors runs only after both loops, so each list is checked with all of
                // its bookmarks and variables in place.
                Osoby.ClearWithErrors();
                Paragrafy.ClearWithErrors();
                Oplaty.ClearWithErrors();
                Oplaty.Przenumeroj();
                // After this sort the fee list is in document order, which PrzeliczVAT relies on.
                Oplaty.SortByLocation();

                // Stored statistic numbers are remapped: 1 to 46 gain 100 (12 becomes 112), 47 to
                // 50 gain 254 (47 becomes 301), 51 becomes 401, and anything above 51 is kept.
                // Remapped values are all above 51, so saving and rereading does not shift them
                // again.
                if (Statystyki.Glowna > 0)
                {
                    if (Statystyki.Glowna < 47)
                    {
                        Statystyki.Glowna += 100;
                    }
                    else if (Statystyki.Glowna < 51)
                    {
                        Statystyki.Glowna += 254;
                    }
                    else if (Statystyki.Glowna == 51)
                    {
                        Statystyki.Glowna = 401;
                    }
                }
                // The other statistics use the same mapping without the above-zero test, so a
                // stored 0 would become 100.
                for (int i = 0; i < Statystyki.Inne.Count; i++)
                {
                    if (Statystyki.Inne[i] < 47)
                    {
                        Statystyki.Inne[i] += 100;
                    }
                    else if (Statystyki.Inne[i] < 51)
                    {
                        Statystyki.Inne[i] += 254;
                    }
                    else if (Statystyki.Inne[i] == 51)
                    {
                        Statystyki.Inne[i] = 401;
                    }
                }
            }
            else
            {
                // Reached only without a document; the message names this object through ToString.
                throw new Exception("Nie przypisano dokumentu dla " + ToString());
            }
        }
        /// <summary>
        /// Imports a parsed older-format deed into the document, building each paragraph, person,
        /// fee and title as it goes. It returns false for null input, versions below 5, no
        /// document, or any exception, which it reports in a message. Text inserted before an
        /// exception stays in the document.
        /// </summary>
        public bool InsertOldAkt(FENLETEC.Classes.OldDocument oAkt)
        {
            if (oAkt == null)
            {
                return false;
            }

            if (oAkt.wersja < 5)
            {
                return false;
            }

            if (dokument == null)
            {
                return false;
            }
            object missing = System.Reflection.Missing.Value;
            // x is the document position where the next item goes, and each branch moves it past
            // what it wrote.
            int x = 0;
            // pozycja_w_akcie is counted up before the item is handled, so inside the loop it is
            // one more than the current index: the index of the next item.
            int pozycja_w_akcie = 0;
            // Counts paragraph items. The count gives the number in each heading and tells the
            // title test whether a paragraph has already come.
            int naliczenieParagrafy = 0;
            try
            {
                // Dane, DodatkoweDane, Wnioskujący and InneDane items are passed over without
                // writing anything.
                foreach (FENLETEC.Classes.OldAkapitBase o in oAkt.Akapity)
                {
                    pozycja_w_akcie++;
                    switch (o.Typ)
                    {
                        case FENLETEC.Classes.RodzajAkapituEnum.Dane:
                            break;
                        case FENLETEC.Classes.RodzajAkapituEnum.DodatkoweDane:
                            break;
                        case FENLETEC.Classes.RodzajAkapituEnum.Wnioskujący:
                            break;
                        case FENLETEC.Classes.RodzajAkapituEnum.Osoba:
                            {
                                FENLETEC.Classes.AkapitOsoba aOsoba = (FENLETEC.Classes.AkapitOsoba)o;
                                // Each person starts on a fresh paragraph at x with no first-line
                                // indent. Create receives the empty cursor after that break.
                                dokument.Application.Selection.SetRange(x, x);//usuwanie śmieci z końca
                                dokument.Application.Selection.Range.ParagraphFormat.FirstLineIndent = 0;
                                dokument.Application.Selection.Range.Text = "";
                                dokument.Application.Selection.InsertParagraphAfter();
                                x = dokument.Application.Selection.Range.End;
                                dokument.Application.Selection.SetRange(x, x);
                                ElOsoba eOsoba = new ElOsoba();

                                eOsoba.Create(dokument.Application.Selection.Range);
                                // The header is trimmed of spaces, dashes, underscores and commas
                                // at both ends before it is passed to SetImieNazwisko. With no
                                // header, single spaces fill both name ranges.
                                if (aOsoba.TextNaglowka.Length > 0)
                                {
                                    eOsoba.SetImieNazwisko(aOsoba.TextNaglowka.Trim(new Char[] { ' ', '-', '_', ',' }));
                                }
                                else
                                {
                                    eOsoba.ImieRange.Text = " ";
                                    eOsoba.NazwiskoRange.Text = " ";
                                }
                                if (aOsoba.Text.Length > 0)
                                {
                                    // Opis gets the text after RemDoubled has been applied with
                                    // dashes and underscores, while the document receives the raw
                                    // text.
                                    eOsoba.Opis = FENLETEC.Classes.TextTools.StringUtils.RemDoubled(aOsoba.Text, new char[] { '-', '_' }, 2);
                                    eOsoba.TextRange.Text = aOsoba.Text;
                                }
                                eOsoba.ImieRange.Bold = 1;
                                eOsoba.NazwiskoRange.Bold = 1;
                                Osoby.Add(eOsoba);
                                eOsoba.Zapisz();

                                // Collapsing to the end and adding a paragraph moves past the
                                // person, so the next item starts on its own line.
                                object oColl = Word.WdCollapseDirection.wdCollapseEnd;
                                dokument.Application.Selection.Collapse(ref oColl);
                                dokument.Application.Selection.InsertParagraphAfter();
                                dokument.Application.Selection.Collapse(ref oColl);

                                x = dokument.Application.Selection.Range.End;
                            }
                            break;
                        case FENLETEC.Classes.RodzajAkapituEnum.Paragraf:
                            {
                                FENLETEC.Classes.AkapitParagraf aParagraf = (FENLETEC.Classes.AkapitParagraf)o;
                                naliczenieParagrafy++;
                                dokument.Application.Selection.SetRange(x, x);
                                dokument.Application.Selection.InsertParagraphAfter();
                                x = dokument.Application.Selection.Range.End;
                                dokument.Application.Selection.SetRange(x, x);
                                // The heading style comes from the file-wide FormatParagrafu:
                                // Paragraf N. or § N., centred or left. paragraf_nastepny_pod_tym
                                // centres only the first heading. bez_numeracji writes no heading,
                                // but the bold line and paragraph break below still follow.
                                switch (oAkt.FormatParagrafu)
                                {
                                    case FENLETEC.Classes.FormatParagrafuEnum.center_p:
                                        dokument.Application.Selection.InsertAfter("Paragraf " + naliczenieParagrafy.ToString() + ".");
                                        dokument.Application.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                                        break;
                                    case FENLETEC.Classes.FormatParagrafuEnum.left_p:
                                        dokument.Application.Selection.InsertAfter("Paragraf " + naliczenieParagrafy.ToString() + ".");
                                        dokument.Application.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                                        break;
                                    case FENLETEC.Classes.FormatParagrafuEnum.paragraf_nastepny_pod_tym:
                                        dokument.Application.Selection.InsertAfter("Paragraf " + naliczenieParagrafy.ToString() + ".");
                                        if (naliczenieParagrafy == 1)
                                        {
                                            dokument.Application.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                                        }
                                        else
                                        {
                                            dokument.Application.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                                        }
                                        break;

                                    case FENLETEC.Classes.FormatParagrafuEnum.center_par:
                                        dokument.Application.Selection.InsertAfter("§ " + naliczenieParagrafy.ToString() + ".");
                                        dokument.Application.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                                        break;
                                    case FENLETEC.Classes.FormatParagrafuEnum.left_par:
                                        dokument.Application.Selection.InsertAfter("§ " + naliczenieParagrafy.ToString() + ".");
                                        dokument.Application.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                                        break;
                                    case FENLETEC.Classes.FormatParagrafuEnum.bez_numeracji:
                                        break;
                                    default:
                                        break;
                                }
                                // The heading is set bold. A new paragraph at x then gets bold off
                                // and left alignment, so the body does not take on the heading's
                                // format.
                                dokument.Application.Selection.Range.Bold = 1;
                                dokument.Application.Selection.InsertParagraphAfter();
                                x = dokument.Application.Selection.Range.End;
                                dokument.Application.Selection.SetRange(x, x);
                                dokument.Application.Selection.Range.Bold = 0;
                                dokument.Application.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                                // With no range argument, Word adds the paragraph at the end of
                                // the document, so the body is appended there rather than at x.
                                Word.Paragraph nowyAkapit = dokument.Content.Paragraphs.Add(ref missing);
                                nowyAkapit.Range.Font.Bold = 0;
                                nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                                nowyAkapit.Range.Text = aParagraf.Text;
                                nowyAkapit.Format.FirstLineIndent = 0;
                                nowyAkapit.Range.Font.Bold = 0;
                                // lewostronne maps to justified, center to centred, and anything
                                // else to left.
                                switch (aParagraf.Wyrownanie)
                                {
                                    case FENLETEC.Classes.WyrownanieAkapituType.center:
                                        nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                                        break;
                                    case FENLETEC.Classes.WyrownanieAkapituType.lewostronne:
                                        nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphJustify;
                                        break;
                                    default:
                                        nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                                        break;
                                }
                                // The range is copied before a paragraph mark is added after it,
                                // so a DoRep element covers only the body text.
                                Word.Range parRange = nowyAkapit.Range.Duplicate;
                                nowyAkapit.Range.InsertParagraphAfter();
                                dokument.Application.Selection.InsertParagraphAfter();
                                // Only paragraphs flagged DoRep become register paragraph
                                // elements; the others stay plain text.
                                if (aParagraf.DoRep)
                                {
                                    ElParagraf eParagraf = new ElParagraf();
                                    eParagraf.Create(parRange);
                                    Paragrafy.Add(eParagraf);
                                    eParagraf.Zapisz();
                                }

                                x = nowyAkapit.Range.End;
                            }
                            break;
                        case FENLETEC.Classes.RodzajAkapituEnum.InneDane:
                            break;
                        case FENLETEC.Classes.RodzajAkapituEnum.Oplata:
                            {
                                FENLETEC.Classes.AkapitOplata aOplata = (FENLETEC.Classes.AkapitOplata)o;
                                dokument.Application.Selection.SetRange(x, x);
                                dokument.Application.Selection.InsertParagraphAfter();
                                x = dokument.Application.Selection.Range.End;
                                dokument.Application.Selection.SetRange(x, x);
                                ElOplata eOplata = new ElOplata();
                                // Old fee kinds map onto the current ones. pozycja_notarialna,
                                // kwota_notarialna and wartosc_notarialna all become
                                // oplata_notarialna, and pozycja_suma becomes suma. An unknown
                                // kind keeps the default Rodzaj of a new ElOplata.
                                switch (aOplata.Rodzaj)
                                {
                                    case FENLETEC.Classes.RodzajOplatyType.oplata_sadowa:
                                        eOplata.Rodzaj = RodzajOplaty.oplata_sadowa;
                                        break;
                                    case FENLETEC.Classes.RodzajOplatyType.oplata_skarbowa:
                                        eOplata.Rodzaj = RodzajOplaty.oplata_skarbowa;
                                        break;
                                    case FENLETEC.Classes.RodzajOplatyType.oplata_zakw:
                                        eOplata.Rodzaj = RodzajOplaty.oplata_zakw;
                                        break;
                                    case FENLETEC.Classes.RodzajOplatyType.pozycja_notarialna:
                                        eOplata.Rodzaj = RodzajOplaty.oplata_notarialna;
                                        break;
                                    case FENLETEC.Classes.RodzajOplatyType.oplata_pcc:
                                        eOplata.Rodzaj = RodzajOplaty.oplata_pcc;
                                        break;
                                    case FENLETEC.Classes.RodzajOplatyType.oplata_sd:
                                        eOplata.Rodzaj = RodzajOplaty.oplata_sd;
                                        break;
                                    case FENLETEC.Classes.RodzajOplatyType.kwota_notarialna:
                                        eOplata.Rodzaj = RodzajOplaty.oplata_notarialna;
                                        break;
                                    case FENLETEC.Classes.RodzajOplatyType.wartosc_notarialna:
                                        eOplata.Rodzaj = RodzajOplaty.oplata_notarialna;
                                        break;
                                    case FENLETEC.Classes.RodzajOplatyType.oplata_vat:
                                        eOplata.Rodzaj = RodzajOplaty.oplata_vat;
                                        break;
                                    case FENLETEC.Classes.RodzajOplatyType.pozycja_suma:
                                        eOplata.Rodzaj = RodzajOplaty.suma;
                                        break;
                                    default:
                                        break;
                                }
                                dokument.Application.Selection.Text = "";
                                eOplata.Create(dokument.Application.Selection.Range);
                                // Amount and text are set after Create and before Add and Zapisz
                                // store them.
                                eOplata.Kwota = aOplata.Kwota;
                                eOplata.Text = aOplata.Text;
                                Oplaty.Add(eOplata);
                                eOplata.Zapisz();
                                x = dokument.Application.Selection.Range.End;
                            }
                            break;
                        case FENLETEC.Classes.RodzajAkapituEnum.Tekst:
                            {
                                FENLETEC.Classes.AkapitText aText = (FENLETEC.Classes.AkapitText)o;
                                // Text items are also appended at the end of the document.
                                Word.Paragraph nowyAkapit = dokument.Content.Paragraphs.Add(ref missing);
                                nowyAkapit.Range.Text = aText.Text;
                                // A text item counts as the title only if no paragraph has come
                                // yet and a paragraph follows it in the item list, passing over
                                // the items kept but not imported (plain OldAkapitBase: Dane,
                                // DodatkoweDane, Wnioskujący, InneDane). The title is always forced
                                // bold and centred, which overrides the alignment set just above.
                                int nastepny = pozycja_w_akcie;
                                while (nastepny < oAkt.Akapity.Count && oAkt.Akapity[nastepny].GetType() == typeof(FENLETEC.Classes.OldAkapitBase))
                                    nastepny++;
                                if (naliczenieParagrafy == 0
                                    && oAkt.Akapity.Count > nastepny
                                    && oAkt.Akapity[nastepny].Typ == FENLETEC.Classes.RodzajAkapituEnum.Paragraf)
                                {
                                    nowyAkapit.Format.FirstLineIndent = 0;
                                    switch (aText.Wyrownanie)
                                    {
                                        case FENLETEC.Classes.WyrownanieAkapituType.center:
                                            nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                                            break;
                                        case FENLETEC.Classes.WyrownanieAkapituType.lewostronne:
                                            nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphJustify;
                                            break;
                                        default:
                                            nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                                            break;
                                    }

                                    nowyAkapit.Range.Font.Bold = 1;
                                    nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                                    Word.Range parRange = nowyAkapit.Range.Duplicate;
                                    nowyAkapit.Range.InsertParagraphAfter();
                                    dokument.Application.Selection.InsertParagraphAfter();
                                    // The title element covers the text item's range as it was
                                    // before the paragraph mark was added.
                                    Tytul.Create(parRange);
                                    Tytul.Zapisz();
                                }
                                else
                                {
                                    // Any positive first-line indent in the old file becomes a
                                    // fixed 23 points.
                                    if (aText.Wciecie1Lini > 0)
                                    {
                                        nowyAkapit.Format.FirstLineIndent = 23;
                                    }
                                    else
                                    {
                                        nowyAkapit.Format.FirstLineIndent = 0;
                                    }
                                    switch (aText.Wyrownanie)
                                    {
                                        case FENLETEC.Classes.WyrownanieAkapituType.center:
                                            nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                                            break;
                                        case FENLETEC.Classes.WyrownanieAkapituType.lewostronne:
                                            nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphJustify;
                                            break;
                                        default:
                                            nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                                            break;
                                    }
                                    // An item whose text is exactly AKT NOTARIALNY is set bold and
                                    // centred and gets an extra paragraph after it. Any other text
                                    // is set not bold.
                                    if (aText.Text == "AKT NOTARIALNY")
                                    {
                                        nowyAkapit.Range.Font.Bold = 1;
                                        nowyAkapit.Format.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                                    }
                                    else
                                    {
                                        nowyAkapit.Range.Font.Bold = 0;
                                    }
                                    nowyAkapit.Range.InsertParagraphAfter();
                                    if (aText.Text == "AKT NOTARIALNY")
                                    {
                                        dokument.Application.Selection.InsertParagraphAfter();
                                    }
                                }
                                x = nowyAkapit.Range.End;
                            }
                            break;
                        default:
                            break;
                    }
                }
                // The first statistic goes to Glowna when the cached main value is not above 0;
                // the rest are added to Inne. The cache is not reread first, so values already in
                // it are kept, and Zapisz stores the combined set.
                foreach (int s in oAkt.Statystyka)
                {
                    if (Statystyki.Glowna > 0)
                    {
                        Statystyki.Inne.Add(s);
                    }
                    else
                    {
                        Statystyki.Glowna = s;
                    }
                }
                Statystyki.Zapisz();
            }
            catch (Exception e1)
            {
                MessageBox.Show(@"Nie zaimportowano całego pliku!" + "\n\n" + @"Wystąpił błąd:" + "\n\n" + e1.Message, @"Błąd importu", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs one replace-all per listed Polish letter over the range, replacing each letter with
        /// itself. The second Execute argument sets MatchCase, so upper and lower case are searched
        /// separately. ReplaceWith is omitted, so the replacement comes from Replacement.Text.
        /// </summary>
        void ReplaceSymbols(Word.Range rng)
        {
            string[] polskieZnaki = new string[18]{"Ę" , "ę" , "Ó" , "ó" , "Ą" , "ą" , "Ś" , "ś" , "Ł" , "ł" , "Ż" , "ż" , "Ź" , "ź" , "Ć" , "ć" , "Ń" , "ń"};
            object missing = System.Type.Missing;
            object replaceAll = Word.WdReplace.wdReplaceAll;
            Word.Find find = rng.Find;
            // Formatting is cleared on both the search and the replacement, so neither carries
            // formatting from an earlier search on this Find.
            find.ClearFormatting();
            find.Replacement.ClearFormatting();
            object trueValue = true;
            foreach (string poz in polskieZnaki)
            {
                find.Text = poz;
                find.Replacement.Text = poz;
                find.Execute(ref missing, ref trueValue, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref replaceAll, ref missing, ref missing, ref missing, ref missing);
            }
        }
        /// <summary>
        /// Applies the replacement to the current selection only, taken through Connect.mWordApp.
        /// </summary>
        void ReplaceSymbols()
        {
            this.ReplaceSymbols(Connect.mWordApp.Application.Selection.Range);
        }
        #endregion
    }
}
