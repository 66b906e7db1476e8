/*
 * Checks login credentials against the Usuarios table. The supplied password is turned into a
 * lowercase hex MD5 string, and one query must match the email, that hash and the Activo flag
 * together.
 */
using Microsoft.EntityFrameworkCore;
using System.Security.Cryptography;
using System.Text;
using myEduSis.Data;
using myEduSis.Models;

namespace myEduSis.Services
{
    public class AuthService
    {
        private readonly MyEduSisContext _context;

        public AuthService(MyEduSisContext context)
        {
            _context = context;
        }

        public async Task<Usuario?> AuthenticateAsync(string email, string contrasena)
        {
            // Generar hash MD5 de la contraseña para compararla con la que está en la BD
            string hashedPassword = GetMd5Hash(contrasena);

            // A wrong password, an unknown email and an inactive account all yield null, so
            // callers cannot tell them apart.
            var user = await _context.Usuarios
                .FirstOrDefaultAsync(u => u.Email == email
                                       && u.Contrasena == hashedPassword
                                       && u.Activo);

            return user;
        }

        private string GetMd5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] inputBytes = Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                StringBuilder sb = new StringBuilder();
                // Each of the 16 digest bytes becomes two lowercase hex digits, giving 32
                // characters; a byte of value 10 becomes "0a".
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
