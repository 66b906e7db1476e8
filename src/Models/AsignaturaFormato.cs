/*
 * Subject format entity whose key and name are both marked required.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class AsignaturaFormato
    {
        [Key]
        [Required]
        public int Id { get; set; } //IdFormato

        [Required]
        public string Nombre { get; set; } //Nombre
    }

}
