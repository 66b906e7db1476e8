/*
 * Marital-status entity whose Nombre is marked Required but typed as a nullable string.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class EstadoCivil
    {
        [Key]
        [Required]
        public int Id { get; set; } //IdEstadoCivil
        [Required]
        public string? Nombre { get; set; }
    }

}
