/*
 * Stores a job posting with a title and description in each of four language variants (Nl, Fr, Ar,
 * En) and an optional creation time.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class Job
    {
        public int Id { get; set; }
        public string TitleNl { get; set; }
        public string TitleFr { get; set; }
        public string TitleAr { get; set; }
        public string DescriptionNl { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAr { get; set; }
        public string TitleEn { get; set; }
        public string DescriptionEn { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
    }
}
