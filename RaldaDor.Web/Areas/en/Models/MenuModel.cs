using FluentValidation;
using FluentValidation.Attributes;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;
using PagedList;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RaldaDor.Web.Areas.en.Models
{
    /// <summary>
    /// View model for one menu entry of the English section, carrying its page content,
    /// search-engine metadata and child pages.
    /// </summary>
    public class MenuModel: BaseModel
    {
        /// <summary>
        /// Nullable, so a model not yet tied to a stored entry can carry no id.
        /// </summary>
        public int? Id { get; set; }
        public string Title { get; set; }
        public int? Order { get; set; }
        public bool OnMenu { get; set; }
        public string Content { get; set; }
        public int? ParentId { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeyword { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public string Header_Image { get; set; }
        public string SeoTitle { get; set; }

        /// <summary>
        /// A public field rather than a property, and nothing here assigns it, so it stays null
        /// until the caller fills it.
        /// </summary>
        public ICollection<Page> Pages;
    }
}
