/*
 * Stores a support entry with titles and descriptions in three language variants and an optional
 * creation time; the base Description carries no suffix.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class Support
    {
        public int Id { get; set; }
        public string TitleNl { get; set; }
        public string TitleFr { get; set; }
        public string TitleEn { get; set; }
        public string Description { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionNl { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
    }
}
