/*
 * Declares four enumerations used as type tags for document elements and their parts; each one
 * ends with a None or none member.
 */
namespace FENLETEC.Edytor.Doc
{
    public enum TypElementu { Tytul, Statystyka, Notariusz, Zastepca, Referent, Data, Osoba, Paragraf, Oplata, Suma, Error, None }
    public enum ElOsobaPartType { Imie, Nazwisko, Opis, None }
    public enum ElOplatyPartType { TEXT, KWOTA, VRBLE, None }
    public enum RodzajOplaty { oplata_pcc, oplata_sd, oplata_skarbowa, oplata_sadowa, oplata_notarialna, oplata_zakw, oplata_vat, suma, none }
}
