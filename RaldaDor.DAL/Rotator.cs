/*
 * Holds one slider entry: titles and descriptions in language variants, a photo, an optional
 * YouTube link and target link, and a sort order.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class Rotator
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public string TitleNl { get; set; }
        public string TitleFr { get; set; }
        public string DescriptionNl { get; set; }
        public string DescriptionFr { get; set; }
        public string Photo { get; set; }
        public string YoutubeLink { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable, so any code sorting by Order must decide where entries with null fall.
        /// </summary>
        public Nullable<int> Order { get; set; }
        public string Link { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    }
}
