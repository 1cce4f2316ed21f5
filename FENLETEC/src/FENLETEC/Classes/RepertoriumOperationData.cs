namespace FENLETEC.Classes
{
    /// <summary>
    /// Czynnosc repertorium pod starsza nazwa: dane czynnosci, jej oplaty i zapytania usuwajace ja
    /// z bazy. Tak widza ja kontrolki listy czynnosci; realizuje ja CzynnoscRepertorium.
    /// </summary>
    public interface RepertoriumOperationData
    {
        DataBase.Czynnosc Data { get; }
        BasicData.ListaOplat Prices { get; }
        FENLETEC.DataBase.Queries Delete();
    }

    /// <summary>
    /// Czynnosc razem z jej wypisami (CzynnoscRepertoriumZWypisami): kolejne czynnosci grupy i ich
    /// sumy do wiersza podsumowania.
    /// </summary>
    public interface OperationGroupData : System.Collections.IEnumerable
    {
        int Count { get; }
        RepertoriumOperationData this[int index] { get; }
        string GetKwota();
        string GetRazem();
    }
}
