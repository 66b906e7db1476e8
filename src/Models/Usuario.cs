/*
 * A login for a Persona with a role id, e-mail, password and active flag. The student form creates
 * one with role 2 and the document number as the first password.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class Usuario
    {
        [Key]
        [Required]
        public int Id { get; set; }

        [Required]
        public int IdPersona { get; set; }

        [Required]
        public int IdRol { get; set; }

        [Required]
        public string Email { get; set; }

        [Required]
        public string Contrasena { get; set; }

        public bool Activo { get; set; }
    }

}
