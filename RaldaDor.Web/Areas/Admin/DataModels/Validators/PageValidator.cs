using FluentValidation;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;

namespace RaldaDor.Web.Areas.admin.DataModels.Validators
{
    /// <summary>
    /// The validator that the page model's [Validator] names; it has no rule.
    /// </summary>
    public class PageValidator : AbstractValidator<PageModel>
    {
    }
}
