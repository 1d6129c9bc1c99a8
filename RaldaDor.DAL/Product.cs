/*
 * Describes a product with a main image, long and short descriptions in four language variants, a
 * featured flag, an optional category and a set of materials.
 */
namespace RaldaDor.DAL
{
    using System;
    using System.Collections.Generic;
    
    public partial class Product
    {
        public Product()
        {
            // Materials starts empty, so a new product can be given materials before it is saved.
            this.Materials = new HashSet<Material>();
        }
    
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public string TitleNl { get; set; }
        public string TitleFr { get; set; }
        public string MainImage { get; set; }
        /// <summary>
        /// A plain string, not a link to the PhotoGallery entity as Event and New have.
        /// </summary>
        public string PhotoGallery { get; set; }
        public string Description { get; set; }
        public string DescriptionAr { get; set; }
        public string DescriptionNl { get; set; }
        public string DescriptionFr { get; set; }
        public string ShortDescription { get; set; }
        public string ShortDescriptionAr { get; set; }
        public string ShortDescriptionNl { get; set; }
        public string ShortDescriptionFr { get; set; }
        /// <summary>
        /// Nullable, so a product may have no category at all.
        /// </summary>
        public Nullable<int> CategoryId { get; set; }
        public bool Featured { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    
        public virtual ICollection<Material> Materials { get; set; }
        /// <summary>
        /// Virtual, so Entity Framework can load the category lazily when first read.
        /// </summary>
        public virtual ProductCategory ProductCategory { get; set; }
    }
}
