/*
 * Holds a photo gallery's titles, cover photo and featured flag, plus collections of the events,
 * news items and gallery items linked to it.
 */
namespace RaldaDor.DAL
{
    using System.Collections.Generic;
    
    public partial class PhotoGallery
    {
        public PhotoGallery()
        {
            // All three collections start empty, so callers can count or add to them without null
            // checks.
            this.Events = new HashSet<Event>();
            this.News = new HashSet<New>();
            this.PhotoGalleryItems = new HashSet<PhotoGalleryItem>();
        }
    
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public bool Featured { get; set; }
        public string Photo { get; set; }
    
        public virtual ICollection<Event> Events { get; set; }
        public virtual ICollection<New> News { get; set; }
        public virtual ICollection<PhotoGalleryItem> PhotoGalleryItems { get; set; }
    }
}
