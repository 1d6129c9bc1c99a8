namespace RaldaDor.Web.Helpers
{
    /// <summary>
    /// The languages of the support pages.
    /// </summary>
    public enum Lang
    {
        English,
        French,
        Dutch
    }
}
