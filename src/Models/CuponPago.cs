/*
 * Payment coupon for a period year and month, with up to three due dates, each with its own
 * amount, plus the creation date, creating-user id and an active flag.
 */
using System.ComponentModel.DataAnnotations;

namespace myEduSis.Models
{
    public class CuponPago
    {
        [Key]
        [Required]
        public int Id { get; set; }
        public string? Descripcion { get; set; }

        public DateTime? FechaAlta { get; set; }
        /// <summary>
        /// Each date and amount is nullable on its own; nothing here requires a date to have an
        /// amount or the dates to ascend.
        /// </summary>
        public DateTime? Vencimiento1Fecha { get; set; }
        public decimal? Vencimiento1Importe { get; set; }
        public DateTime? Vencimiento2Fecha { get; set; }
        public decimal? Vencimiento2Importe { get; set; }
        public DateTime? Vencimiento3Fecha { get; set; }
        public decimal? Vencimiento3Importe { get; set; }

        public int UsuarioAlta { get; set; }
        public bool Activo { get; set; }
        public int PeriodoAnio { get; set; }
        public int PeriodoMes { get; set; }
    }

}
