using System.Runtime.InteropServices;
using FENLETEC.Edytor.Doc;

namespace FENLETEC.Edytor
{
    /// <summary>
    /// This is an interface that exposes the macros to Word.
    /// It gets around the limitation of exposing only non-static classes via COM.
    /// Exposed to COM so the word processor can invoke these commands by name.
    /// </summary>
    [Guid("77E581BA-64B9-4239-BE6F-5F33C1EED992")]
    [ComVisible(true)]
    public interface IAK3KBUtils
    {
        /// <summary>
        /// Each member is a command with no arguments or result; it acts on the current document or
        /// selection.
        /// </summary>
        void AKT3KBSelectTytul();
        void AKT3KBDeleteTytul();

        void AKT3KBSetStatystyka();

        void AKT3KBInsertNotariusz();

        void AKT3KBInsertDate();
        void AKT3KBDeleteDate();

        void AKT3KBSelectPerson();

        void AKT3KBInsertPerson();
        void AKT3KBDeletePerson();

        void AKT3KBInsertPersonDB();

        void AKT3KBSelectParagraf();

        void AKT3KBInsertParagraf();
        void AKT3KBDeleteParagraf();

        void AKT3KBSelectOplata();

        void AKT3KBInsertOplataNotarialna();
        void AKT3KBInsertPodatekVAT();
        void AKT3KBInsertOplataSadowa();
        void AKT3KBInsertOplataSkarbowa();
        void AKT3KBInsertOplataSD();
        void AKT3KBInsertOplataPCC();
        void AKT3KBInsertOplataZaKW();
        void AKT3KBInsertGrupaOplat();

        /// <summary>
        /// Sends the fee entries in the document to the database.
        /// </summary>
        void AKT3KBSendOplatyDB();
        void AKT3KBSelectOplataGrupa();
        void AKT3KBDeleteOplataDB();

        void AKT3KBInsertDateNumber2();
        void AKT3KBInsertLineToEnd();

        void AKT3KBInsertTextDB();

        void AKT3KBInsertOldAkt();
        void AKT3KBRepertoriumSend();
    }
}
