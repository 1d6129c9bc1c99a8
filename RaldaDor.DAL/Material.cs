/*
 * Holds a material with English and Arabic titles and descriptions, an image, a photo gallery
 * string, a colour, a type and an optional ProductId.
 */
namespace RaldaDor.DAL
{
    using System;
    
    public partial class Material
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public string Description { get; set; }
        public string DescriptionAr { get; set; }
        public string Image { get; set; }
        public string PhotoGallery { get; set; }
        public string Color { get; set; }
        public string Type { get; set; }
        public Nullable<int> ProductId { get; set; }
    }
}
