/*
 * Login page that sends the typed username and an encrypted password to an AuthenticateUser
 * endpoint on localhost, using the current request's scheme and port. The JSON reply decides the
 * outcome: on success its session id goes into an HttpOnly cookie and the browser is redirected to
 * Default.aspx; otherwise the reply's message, or a generic error, is shown in the error label.
 */
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using System;
using System.Net.Http;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ElsaRia
{
    public class Login : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox username;
        protected TextBox password;
        protected Label lblError;
        protected Button loginButton;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void LoginButton_Click(object sender, EventArgs e)
        {
            string lusername = username.Text;
            // Only the password is encrypted before it leaves the page; the username is sent as
            // typed.
            string lpassword = ProtectedDataCryptographer.Encrypt(password.Text);

            // Build the authentication URL from the current request, preserving port and scheme
            string scheme = Request.Url.Scheme;
            string host = "localhost";
            int port = Request.Url.Port;
            string baseUrl;
            if ((scheme == "http" && port != 80) || (scheme == "https" && port != 443))
            {
                baseUrl = string.Format("{0}://{1}:{2}", scheme, host, port);
            }
            else
            {
                baseUrl = scheme + "://" + host;
            }
            // Both values are URL-encoded so characters such as & or + in them cannot split the
            // query string.
            string loginUrl = baseUrl + "/AuthenticateUser?username=" + HttpUtility.UrlEncode(lusername) + "&password=" + HttpUtility.UrlEncode(lpassword);

            // Waited for here: Mono's ASP.NET runs no async page handlers, the page would render before the answer.
            GetResponsFromServer(loginUrl).Wait();
        }

        private async System.Threading.Tasks.Task GetResponsFromServer(string loginUrl)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var response = await client.GetAsync(loginUrl).ConfigureAwait(false);
                    var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    dynamic result = serializer.Deserialize<dynamic>(responseText);

                    // The serializer yields a dictionary, so a reply without "success" throws
                    // KeyNotFoundException and ends in the catch below.
                    if (result["success"] == true)
                    {
                        var sessionId = (string)result["sessionId"];
                        var sessionCookie = Response.Cookies["SessionID"];
                        sessionCookie.Value = sessionId;
                        sessionCookie.HttpOnly = true;
                        // The cookie is marked Secure only over HTTPS, so it is still sent over
                        // plain HTTP.
                        sessionCookie.Secure = Request.IsSecureConnection;
                        // Not ended here: ending aborts the thread, which runs on after the await in the pool.
                        Response.Redirect("Default.aspx", false);
                    }
                    else
                    {
                        lblError.Text = result["message"];
                        lblError.Visible = true;
                    }
                }
            }
            catch
            {
                // Network failures, non-JSON bodies and missing keys all end here with the same
                // message.
                lblError.Text = "An error occurred. Please try again.";
                lblError.Visible = true;
            }
        }
    }
}
