/*
 * A document type catalog row whose ids and names are seeded by MyEduSisContext.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class TipoDocumento
    {
        [Key]
        [Required]
        public int Id { get; set; } //IdTipoDocumento
        [Required]
        public string? Nombre { get; set; }
    }

}
