namespace FENLETEC.Classes.Workers
{
    /// <summary>
    /// Save state of an item handled by a worker, shown by FENLETEC.Controls.Status.
    /// </summary>
    public enum FlagiStatus
    {
        flaga_nie_dotyczy,
        flaga_do_zapisu,
        flaga_zapisano,
        flaga_blad_zapisu,
        flaga_wczytywanie
    }
}
