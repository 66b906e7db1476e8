/*
 * A student's registration in one career subject with a status id. The available-subjects logic
 * reads IdEstadoMatricula both to skip subjects already held and to check prerequisites.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class Matriculacion
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public int IdAlumno { get; set; }

        [Required]
        public int IdAsignaturaCarrera { get; set; }

        [Required]
        public int IdEstadoMatricula { get; set; }

        public int? idEquivalencia { get; set; }

        public int IdMatriculacionPeriodo { get; set; }
    }

}
