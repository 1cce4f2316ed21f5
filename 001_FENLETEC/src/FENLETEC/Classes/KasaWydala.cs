namespace FENLETEC.Classes
{
    /// <summary>
    /// Dokument KW (kasa wydala) na liscie Kasa.KW.
    /// </summary>
    public class KasaWydala
    {
    }
}
