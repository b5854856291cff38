/*
 * Adds a login lookup to the generic mapper for Users, returning the matching user row or null.
 */
using GravityModel.Models;
using Microsoft.Data.SqlClient;
using System.Data;

namespace GravityModel.Misc
{
    public class UserDA : DA<Users>
    {
        public UserDA(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// Sends username as the mobile parameter and password as pass to spQ_login; returns the
        /// first mapped row, or null when none comes back.
        /// </summary>
        public Users? DoLogin(string username, string password)
        {
            var dt = GetDataTable("spQ_login", new SqlParameter[]
            {
                    new SqlParameter("mobile",
                    username),
                    new SqlParameter("pass",
                    password)
            },
            CommandType.StoredProcedure);

            var userObject = datatableToObjects(dt);
            return userObject.FirstOrDefault();
        }
    }
}
