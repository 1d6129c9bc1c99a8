using System.Threading;

namespace RaldaDor.Web.Helpers
{
    public static class CultureHelper
    {
        /// <summary>
        /// The language of the current request, from the thread's UI culture (set from the
        /// browser's languages): English, French, or else Dutch.
        /// </summary>
        public static Lang CurrentCulture
        {
            get
            {
                switch (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en":
                        return Lang.English;
                    case "fr":
                        return Lang.French;
                    default:
                        return Lang.Dutch;
                }
            }
        }
    }
}
