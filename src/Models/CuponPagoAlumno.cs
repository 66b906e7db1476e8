/*
 * Links a coupon to a student by plain int ids under a long key, with payment date and amount both
 * nullable.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class CuponPagoAlumno
    {
        [Key]
        [Required]
        public long Id { get; set; }
        public int IdCuponPago { get; set; }

        public int IdAlumno { get; set; }
        public DateTime? FechaPago { get; set; }
        public decimal? Importe { get; set; }
    }

}
