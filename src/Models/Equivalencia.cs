/*
 * Equivalency for a student and a subject-career link, recording the other institution, the
 * resolution, the date entered and an optional final grade.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class Equivalencia
    {
        [Key]
        [Required]
        public int Id { get; set; }
        [Required]
        public int IdAlumno { get; set; }
        [Required]
        public int IdAsignaturaCarrera { get; set; }

        public string? Institucion { get; set; }
        public string? Resolucion { get; set; }

        public DateTime? FechaAlta { get; set; }
        public decimal? NotaFinal { get; set; }
    }

}
