// Stand-in for the framework's DTO validation: checks a DTO against its data annotations.
using System.ComponentModel.DataAnnotations;

namespace Telvovio.Support.DataMessage
{
    public static class GDtoValidator
    {
        /// <summary>Vyhodí ValidationException, když DTO porušuje své anotace nebo vlastní kontrolu.</summary>
        public static void Validate(object dto)
        {
            Validator.ValidateObject(dto, new ValidationContext(dto), true);
        }
    }
}
