/*
 * Flat row of a person's id, name and career, with nullable coupon-assignment id, coupon id and
 * payment date.
 */
namespace myEduSis.Models
{
    public class AlumnosCuponesPagosViewModel
    {
        public int IdPersona { get; set; }
        public string? Nombre { get; set; }
        public string? Carrera { get; set; }

        // Cupón + pago
        public long? IdCuponPagoAlumno { get; set; }
        public int? IdCuponPago { get; set; }
        public DateTime? FechaPago { get; set; }
    }

}
