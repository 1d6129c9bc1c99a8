/*
 * Holds one gallery photo: an image name, English and Arabic descriptions, and an optional
 * PhotoGalleryId.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class PhotoGalleryItem
    {
        public int Id { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }
        public string DescriptionAr { get; set; }
        public Nullable<int> PhotoGalleryId { get; set; }
    }
}
