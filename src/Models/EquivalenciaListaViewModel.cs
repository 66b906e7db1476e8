/*
 * List row for an equivalency that adds student, subject and career names to its ids, institution,
 * resolution and date. It has no final grade, and its Key and Required attributes are the same as
 * the entity's.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class EquivalenciaListaViewModel
    {
        [Key]
        [Required]
        public int Id { get; set; }
        public string? AlumnoNombre { get; set; }
        [Required]
        public int IdAlumno { get; set; }
        [Required]
        public int IdAsignaturaCarrera { get; set; }

        public string? AsignaturaNombre { get; set; }
        public string? CarreraNombre { get; set; }
        public string? Institucion { get; set; }
        public string? Resolucion { get; set; }

        public DateTime? FechaAlta { get; set; }
    }

}
