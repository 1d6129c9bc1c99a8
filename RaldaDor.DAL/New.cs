/*
 * Represents a news item with titles and descriptions in four language variants, an image, a
 * nullable featured flag, a page title and an optional photo gallery.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class New
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public string TitleNl { get; set; }
        public string TitleFr { get; set; }
        /// <summary>
        /// Not nullable, unlike the other dates in these entities, so an unset value is
        /// default(DateTime) rather than null.
        /// </summary>
        public System.DateTime Date { get; set; }
        public string Image { get; set; }
        public Nullable<int> PhotoGalleryId { get; set; }
        public string Description { get; set; }
        public string DescriptionAr { get; set; }
        public string DescriptionNl { get; set; }
        public string DescriptionFr { get; set; }
        public Nullable<bool> Featured { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
        public string PageTitle { get; set; }
    
        public virtual PhotoGallery PhotoGallery { get; set; }
    }
}
