using FluentValidation;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;

namespace RaldaDor.Web.Areas.admin.DataModels.Validators
{
    /// <summary>
    /// Rules of the page form: the English title is required.
    /// </summary>
    public class PageValidator : AbstractValidator<PageModel>
    {
        public PageValidator()
        {
            RuleFor(x => x.Title).NotEmpty().WithMessage("Title Empty");
        }
    }
}
