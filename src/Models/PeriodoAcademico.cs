/*
 * An academic period with a required name and an activo flag that its service switches on and off.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class PeriodoAcademico
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public string Nombre { get; set; }

        public bool activo { get; set; }
    }

}
