/*
 * A catalog row with an id and a required name, listed by EtniasService.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class Etnia
    {
        [Key]
        [Required]
        public int Id { get; set; } //IdEtnia
        [Required]
        public string? Nombre { get; set; }
    }

}
