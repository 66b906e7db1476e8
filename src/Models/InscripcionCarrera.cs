/*
 * One enrolment of a person in a career. Activo marks whether it is current, and IdMotivoBaja is a
 * plain int, so a row saved without a reason stores 0.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class InscripcionCarrera
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public int IdPersona { get; set; }

        [Required]
        public int IdCarrera { get; set; }

        public int EstudianteInfoId { get; set; }

        public bool Activo { get; set; }

        public int IdMotivoBaja { get; set; }
    }

}
