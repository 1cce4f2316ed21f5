namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Ktory numer klienta stoi na fakturze (faktura.nip_pesel: 'N' to NIP).
    /// </summary>
    public enum NipPesel
    {
        NIP,
        Pesel
    }
}
