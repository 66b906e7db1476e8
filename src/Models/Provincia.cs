/*
 * A province catalog row whose ids and names come from the seed list in MyEduSisContext.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class Provincia
    {
        [Key]
        [Required]
        public int Id { get; set; } //IdProvincia
        [Required]
        public string? Nombre { get; set; }
    }

}
