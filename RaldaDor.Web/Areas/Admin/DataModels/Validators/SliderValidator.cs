using FluentValidation;
using RaldaDor.Web.Areas.admin.DataModels.Models.Configuration;

namespace RaldaDor.Web.Areas.admin.DataModels.Validators
{
    /// <summary>
    /// The validator that the slider model's [Validator] names; it has no rule.
    /// </summary>
    public class SliderValidator : AbstractValidator<SliderModel>
    {
    }
}
