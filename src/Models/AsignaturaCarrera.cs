/*
 * Entity linking a career to a subject by their required ids, with navigation properties to both,
 * the year taught, an ordering value, an active flag and a teaching-period id.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class AsignaturaCarrera
    {
        [Key]
        [Required]
        public int Id { get; set; } //IdAsignaturaCarrera

        [Required]
        public int IdCarrera { get; set; } //IdCarrera

        public virtual Carreras Carrera { get; set; } //IdCarrera

        public virtual Asignaturas Asignatura { get; set; } //IdAsignatura
		[Required]
        public int IdAsignatura { get; set; } //IdAsignatura

        /// <summary>
        /// Nullable subject and career ids kept beside the required IdAsignatura and IdCarrera;
        /// nothing in this class ties the two pairs together.
        /// </summary>
        public int? AsignaturaIdAsignatura { get; set; }

		public int? CarreraIdCarrera { get; set; }

		[Required]
        public int AnioDictado { get; set; } //AnioDictado

        [Required]
        public int Orden { get; set; } //Orden

        [Required]
        public bool Activo { get; set; }

        public int IdPeriodoCursado { get; set; }
    }

}
