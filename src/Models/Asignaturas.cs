/*
 * Subject entity with required key and name, optional abbreviation, a format kept as an int, and
 * the collection of its career links.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace myEduSis.Models
{
    public class Asignaturas
    {
        [Key]
        [Required]
        public int IdAsignatura { get; set; } //IdAsignatura

        [Required]
        public string Nombre { get; set; } //Nombre

        public string? Abreviatura { get; set; } //Abreviatura

        /// <summary>
        /// A plain int with no navigation property; nothing here binds it to AsignaturaFormato.
        /// </summary>
        public int Formato { get; set; } //Formato

        public virtual ICollection<AsignaturaCarrera> AsignaturasCarreras { get; set; }

    }

}
