namespace FENLETEC.Classes
{
    /// <summary>
    /// Lista państw do wyboru; wpis to kod i nazwa w nawiasie, np. "PL(Poland)"
    /// </summary>
    public abstract class KodyPanstw
    {
        protected string[] kody = new string[0];
    }
}
