/*
 * Models a content page with English and Arabic text, meta fields, menu placement, ordering, a
 * Deleted flag and links to other pages.
 */
namespace RaldaDor.DAL
{
    using System;
    using System.Collections.Generic;
    
    public partial class Page
    {
        public Page()
        {
            // Starting with an empty set keeps Page1 non-null on a new Page, so related pages can
            // be added before any load.
            this.Page1 = new HashSet<Page>();
        }
    
        public int Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public Nullable<int> Order { get; set; }
        public bool OnMenu { get; set; }
        public string Content { get; set; }
        public string ContentAr { get; set; }
        public Nullable<int> ParentId { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeyword { get; set; }
        public bool Deleted { get; set; }
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    
        /// <summary>
        /// Page1 and Page2 both point to Page, the many end and the one end of a self relation;
        /// ParentId is the only self key shown.
        /// </summary>
        public virtual ICollection<Page> Page1 { get; set; }
        public virtual Page Page2 { get; set; }
    }
}
