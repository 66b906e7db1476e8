/*
 * Career entity with required key, name, plan year and decree text, an optional short name, and
 * the collection of subject links that point to it.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class Carreras
    {
        [Key]
        [Required]
        public int IdCarrera { get; set; } //IdCarrera

        [Required]
        public string Nombre { get; set; } //Nombre

        [Required]
        public int AnioPlan { get; set; } //AnioPlan

        [Required]
        public string Decreto { get; set; } //Decreto

        public string? Abreviado { get; set; } //Abreviado

		public virtual ICollection<AsignaturaCarrera> AsignaturasCarreras { get; set; }
	}

}
