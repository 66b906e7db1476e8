/*
 * A prerequisite rule. To register in a subject of a career, the student must hold the correlative
 * career subject in the status given by IdEstadoMatricula.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class RequisitoMatriculacion
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public int IdAsignatura { get; set; }

        [Required]
        public int IdCarrera { get; set; }

        [Required]
        public int IdAsignaturaCorrelativa { get; set; } //IdAsignaturaCarrera correlativa

        [Required]
        public int IdEstadoMatricula { get; set; }
    }

}
