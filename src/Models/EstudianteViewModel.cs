/*
 * Flattens a student into optional display strings: name, e-mail, document, career name and the
 * reason for a drop.
 */
namespace Skote.Models
{
    public class EstudianteViewModel
    {
        public int Id { get; set; }
        public string? Nombre { get; set; }
        public string? Apellido { get; set; }
        public string? Email { get; set; }
        public string? Documento { get; set; }
        public string? Carrera { get; set; }
        public string? MotivoBaja { get; set; }
    }

}
