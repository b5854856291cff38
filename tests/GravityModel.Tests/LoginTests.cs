/*
 * xUnit tests that register a user through the generic DA save path and then check, against the
 * database at MySession.MainConnectionString, that the row is stored and that UserDA.DoLogin
 * accepts the right password and refuses a wrong one. Each test registers its own user under a
 * fresh mobile number, so rows left by earlier runs never match its queries.
 */
using System.Data;
using GravityModel.Misc;
using GravityModel.Models;
using Microsoft.Data.SqlClient;
using Xunit;

namespace GravityModel.Tests
{
    public class LoginTests
    {
        // Registers a user the way UserInformationFrm's Save does, under a mobile number of its own.
        private static Users Register(string pass)
        {
            var user = new Users
            {
                username = "Test Engineer",
                email = "test@example.com",
                CompanyID = 1,
                mobile = Guid.NewGuid().ToString("N").Substring(0, 12),
                pass = pass,
                GravityTrials = 0,
                dbserver = "test",
                dbname = "test",
                dbuser = "test",
                dbpass = "test",
                nots = "test"
            };
            new Misc.DA<Users>(MySession.MainConnectionString).save(user);
            return user;
        }

        [Fact]
        public void RegisterPutsTheUserInUsersWithNoTrials()
        {
            Users user = Register("secret");

            DataTable rows = new Misc.DA<Users>(MySession.MainConnectionString).GetDataTable(
                "select * from Users where mobile = @mobile", new[] { new SqlParameter("@mobile", user.mobile) }, CommandType.Text);

            // Assert.Single also fails if the mobile number matched more than one row.
            DataRow row = Assert.Single(rows.Rows.Cast<DataRow>());
            Assert.Equal("Test Engineer", row["username"]);
            // Convert.ToInt32 is needed because the boxed column value may be another integer
            // type, and Assert.Equal would then not match the int 0.
            Assert.Equal(0, Convert.ToInt32(row["GravityTrials"]));
        }

        [Fact]
        public void LoginFindsTheUserAndCompanyAndRefusesAWrongPassword()
        {
            Users user = Register("secret");
            var userDA = new UserDA(MySession.MainConnectionString);

            // The ! asserts a user came back; a wrong password yields null instead, as the last
            // assert checks.
            Users loggedIn = userDA.DoLogin(user.mobile, "secret")!;
            Company company = new Misc.DA<Company>(MySession.MainConnectionString).get(loggedIn.CompanyID).First();

            Assert.Equal(user.mobile, loggedIn.mobile);
            // Register always stores CompanyID 1, so the company row with id 1 must already exist
            // in the database for First() to succeed.
            Assert.Equal(1, company.CompanyId);
            Assert.Contains("app_webusers", company.ConnectionString);
            Assert.Null(userDA.DoLogin(user.mobile, "wrong"));
        }
    }
}
