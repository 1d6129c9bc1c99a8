/*
 * Describes a product category with an image, titles and descriptions in four language variants, a
 * nullable featured flag, an optional parent id and the products in it.
 */
namespace RaldaDor.DAL
{
    using System;
    using System.Collections.Generic;
    
    public partial class ProductCategory
    {
        public ProductCategory()
        {
            // Products starts empty, so a new category never exposes a null collection.
            this.Products = new HashSet<Product>();
        }
    
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public string TitleFr { get; set; }
        public string TitleNl { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }
        public string DescriptionAr { get; set; }
        public string DescriptionNl { get; set; }
        public string DescriptionFr { get; set; }
        /// <summary>
        /// No navigation for ParentId is shown, so a parent must be looked up by Id; ChildList is
        /// only a string.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public string ChildList { get; set; }
        public Nullable<bool> Featured { get; set; }
    
        public virtual ICollection<Product> Products { get; set; }
    }
}
