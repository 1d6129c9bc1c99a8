/*
 * Describes an event with English and Arabic titles and descriptions, an optional date and image,
 * and optional links to one event category and one photo gallery.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class Event
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public string Image { get; set; }
        public Nullable<int> PhotoGalleryId { get; set; }
        public string Description { get; set; }
        public string DescriptionAr { get; set; }
        public Nullable<int> EventCategoryId { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    
        /// <summary>
        /// Virtual, so Entity Framework can load it lazily through a proxy on first access.
        /// </summary>
        public virtual EventCategory EventCategory { get; set; }
        public virtual PhotoGallery PhotoGallery { get; set; }
    }
}
