/*
 * Logs in to the reporting site through ReportingSite. A post back with a wrong password must show
 * the error and set no SessionID cookie. The right password must redirect to Default.aspx with a
 * SessionID, and that cookie must open Default.aspx while a request without it gets a redirect.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace ElsaRia.Tests
{
    public class LoginTests
    {
        [Fact]
        public void AKeptUserLogsInAndAWrongPasswordIsRefused()
        {
            // The fetched login page is handed to both post backs, which submit its form with the
            // listed fields.
            var page = ReportingSite.Request("Login.aspx");
            var refused = ReportingSite.PostBack("Login.aspx", page, "username", ReportingSite.UserName, "password", "wrong", "loginButton", "Log in");
            Assert.Contains("Invalid user name or password.", refused.Text);
            Assert.DoesNotContain("SessionID=", refused.Headers["Set-Cookie"] ?? "");

            var accepted = ReportingSite.PostBack("Login.aspx", page, "username", ReportingSite.UserName, "password", ReportingSite.Password, "loginButton", "Log in");
            Assert.EndsWith("Default.aspx", accepted.Headers["Location"]);
            // Only the SessionID name and value are cut from Set-Cookie, stopping at a semicolon
            // or comma, and that pair is sent as the cookie of the next request.
            string cookie = Regex.Match(accepted.Headers["Set-Cookie"], @"\bSessionID=[^;,]+").Value;
            Assert.NotEmpty(cookie);
            Assert.Contains("Logged in as " + ReportingSite.UserName, ReportingSite.Request("Default.aspx", cookie).Text);
            Assert.Equal(System.Net.HttpStatusCode.Found, ReportingSite.Request("Default.aspx").Status);
        }
    }
}
