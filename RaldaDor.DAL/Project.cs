/*
 * Holds a project: English and Arabic titles, short and full descriptions, a main image, a gallery
 * string, a YouTube link, a featured flag, an optional CategoryId and an optional update date.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class Project
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public string ShortDescription { get; set; }
        public string ShortDescriptionAr { get; set; }
        public string Description { get; set; }
        public string DescriptionAr { get; set; }
        public string MainImage { get; set; }
        public string PhotoGallery { get; set; }
        public string YoutubeLink { get; set; }
        public bool Featured { get; set; }
        public Nullable<int> CategoryId { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    
        /// <summary>
        /// Navigation to the project's category record; because it is virtual, a derived type may
        /// override it.
        /// </summary>
        public virtual ProjectCategory ProjectCategory { get; set; }
    }
}
