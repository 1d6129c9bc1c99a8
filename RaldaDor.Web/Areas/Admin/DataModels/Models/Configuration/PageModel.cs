/*
 * Describes a content page with English and Arabic titles and bodies, menu placement, a parent id
 * and meta tags. The Validator attribute hands its validation to PageValidator through
 * FluentValidation.
 */
using FluentValidation.Attributes;
using RaldaDor.DAL;
using RaldaDor.Web.Areas.admin.DataModels.Models.FrameWorkModels;
using RaldaDor.Web.Areas.admin.DataModels.Validators;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;


namespace RaldaDor.Web.Areas.admin.DataModels.Models.Configuration
{
    [Validator(typeof(PageValidator))]
    public class PageModel : BaseModel
    {
        public int? Id { get; set; }
        public string Title { get; set; }
        public string TitleAr { get; set; }
        public int? Order { get; set; }
        /// <summary>
        /// AllowHtml lets both content bodies carry markup past request validation.
        /// </summary>
        [AllowHtml]
        public string Content { get; set; }
        [AllowHtml]
        public string ContentAr { get; set; }
        public Boolean OnMenu { get; set; }
        public int? ParentId { get; set; }
        public List<BaseObject> PagesList { get; set; }
        /// <summary>
        /// Pages is a field, not a property, so MVC's default model binder never fills it from a
        /// post and it must be set in code.
        /// </summary>
        public IList<PageModel> Pages;

        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeyword { get; set; }
        
        public virtual ICollection<Page> Page1 { get; set; }
        public virtual Page Page2 { get; set; }


    }
}
