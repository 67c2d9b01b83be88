/*
 * Sends mail through one of two stacks: MailKit with an OAuth2 client-credentials token, or
 * System.Net.Mail with an optional username and password. The SendMail overload that takes a task
 * id reads the agent's email channel config and forwards to SendMailOAuth when its auth type is
 * OAuth2; the two test methods take every setting as arguments instead. Both OAuth paths get their
 * token from RefreshAccessToken, which keeps one shared cached token under a lock and calls
 * GenerateSmtpOAuthToken only on a cache miss. A send that completes raises ConnectionRestored and
 * one that throws raises ConnectionBroken; early input checks returning false raise neither.
 */
using MailKit.Security;
using MimeKit;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Channel;
using BELTARIA.Agent.Service.Business.Notification;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Threshold;
using BELTARIA.Agent.Service.Globalization;
using BELTARIA.Agent.Common.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Mail;
using System.Text.Json;

namespace BELTARIA.Agent.Service.Infrastructure
{
    /// <summary>
    /// Every member except the two ITransaction methods is static, so all callers share the events
    /// and the token cache below.
    /// </summary>
    public class SMTPService:ITransaction
    {
        /// <summary>
        /// Raised with a null sender and null arguments whenever a send throws, including while the
        /// message is still being built, not only on network errors.
        /// </summary>
        public static event EventHandler ConnectionBroken;

        /// <summary>
        /// Raised after every send that finishes, so subscribers see it on each success, not only
        /// after an earlier failure.
        /// </summary>
        public static event EventHandler ConnectionRestored;

        public static event EventHandler ConnectionUnavailable;

        /// <summary>
        /// Shared by every caller and every sending method. The cache holds one token, reused only
        /// for the tenant, client id and secret that asked for it.
        /// </summary>
        private static string cachedAccessToken = null;
        /// <summary>
        /// Tenant, client id and secret joined with newlines; a cached token is handed out only
        /// when this matches the new request exactly under ordinal comparison.
        /// </summary>
        private static string cachedTokenKey = null;
        /// <summary>
        /// Absolute UTC expiry computed from the expires_in seconds when the reply was handled;
        /// MinValue means nothing has been cached yet.
        /// </summary>
        private static DateTime tokenExpiryUtc = DateTime.MinValue;
        /// <summary>
        /// Guards the three cache fields together so that the check and the refresh happen as one
        /// step.
        /// </summary>
        private static readonly object tokenLock = new object();

        /// <summary>
        /// Returns a usable token or null. The check and any HTTP request both run under tokenLock,
        /// so concurrent senders wait for one refresh instead of each requesting its own token.
        /// </summary>
        private static string RefreshAccessToken(
           string tenant,
           string clientId,
           string clientSecret,
           OAuthSettings settings)
        {
            lock (tokenLock)
            {
                // Null parts become empty text in the concatenation, so a null tenant still yields
                // a key; GenerateSmtpOAuthToken then rejects the request.
                var tokenKey = tenant + "\n" + clientId + "\n" + clientSecret;
                // Tokens are retired two minutes early so one taken from the cache does not expire
                // mid-send. Example: expires_in 3600 received at time t gives expiry t+3600 s, so
                // calls are served from the cache until t+3480 s and a new token is requested
                // after that.
                if (!string.IsNullOrEmpty(cachedAccessToken)
                    && string.Equals(cachedTokenKey, tokenKey, StringComparison.Ordinal)
                    && DateTime.UtcNow < tokenExpiryUtc.AddMinutes(-2))
                {
                    LogManager.Logger.Info(
                        "Reusing cached OAuth access token.");

                    return cachedAccessToken;
                }

                LogManager.Logger.Info(
                    "Generating new OAuth access token.");

                // Blocking HTTP call made while the lock is held.
                var tokenResponse = GenerateSmtpOAuthToken(
                    tenant,
                    clientId,
                    clientSecret,
                    settings);

                // On failure the old cached token and its expiry stay as they are. Because the
                // check above already rejected them, they will not be reused.
                if (tokenResponse == null)
                    return null;

                cachedAccessToken = tokenResponse.AccessToken;
                cachedTokenKey = tokenKey;
                // Expiry counts from when the reply was processed, not from when the request was
                // sent, so it sits slightly later than the server's own expiry by the round-trip
                // time.
                tokenExpiryUtc = DateTime.UtcNow.AddSeconds(tokenResponse.ExpiresIn);

                return cachedAccessToken;
            }
        }

        /// <summary>
        /// Sends a fixed test message using the given settings rather than the stored channel
        /// config, and returns whether it went out. The token is fetched before the inputs are
        /// checked, so an empty or malformed userName already fails here: GetTenantFromUsername
        /// returns null, no token is issued, and the method logs the token error and returns false.
        /// </summary>
        public static bool SendTestEmailOAuth(
            IList<string> recipients,
            string from,
            string serverName,
            int port,
            string userName,
            SmtpSecurityLevel securityLevel,
            string clientID,
            string clientSecret)
        {
            try
            {
                var settings = BuildOAuthSettings();

                var accessToken = RefreshAccessToken(
                    GetTenantFromUsername(userName),
                    clientID,
                    clientSecret,
                    settings);

                if (string.IsNullOrEmpty(accessToken))
                {
                    LogManager.Logger.Error(
                        "SendTestEmailOAuth failed: access token is null or empty.");
                    return false;
                }

                // An empty or null recipient list returns false with no log entry and no event.
                if (recipients == null || recipients.Count < 1)
                    return false;

                if (!ValidateRules.ValidateEmailAddress(from))
                {
                    LogManager.Logger.Error("Invalid sender email address.");
                    return false;
                }


                if (string.IsNullOrEmpty(serverName))
                {
                    LogManager.Logger.Error(
                        "SendTestEmailOAuth failed: SMTP server name is null or empty.");
                    return false;
                }

                // Values above 65535 pass this check and fail inside Connect, landing in the catch
                // and raising ConnectionBroken.
                if (port <= 0)
                {
                    LogManager.Logger.Error(
                        "SendTestEmailOAuth failed: invalid SMTP port.");
                    return false;
                }

                if (string.IsNullOrEmpty(userName))
                {
                    LogManager.Logger.Error(
                        "SendTestEmailOAuth failed: username is null or empty.");
                    return false;
                }

                var message = new MimeMessage();
                message.From.Add(MailboxAddress.Parse(from));

                // Each address is validated before it is parsed; the first bad one stops the send
                // with false and raises no event.
                foreach (var r in recipients)
                {
                    if (!ValidateRules.ValidateEmailAddress(r))
                    {
                        LogManager.Logger.Error(
                            "SendTestEmailOAuth failed: invalid recipient email address");
                        return false;
                    }

                    message.To.Add(MailboxAddress.Parse(r));
                }

                message.Subject = ServiceResources.TestEmail_Subject;
                message.Body = new TextPart("plain")
                {
                    Text = ServiceResources.TestEmail_Body
                };

                // The MailKit client is disposed at the end of the using block even if Connect,
                // Authenticate or Send throws.
                using (var client = new MailKit.Net.Smtp.SmtpClient())
                {
                    LogManager.Logger.Info(
                        "Connecting to SMTP server using OAuth.");

                    // StartTls makes Connect upgrade the plain connection with STARTTLS and throw
                    // if the server does not offer it.
                    client.Connect(
                        serverName,
                        port,
                        SecureSocketOptions.StartTls);

                    // XOAUTH2 login: the mailbox name plus the bearer token from the cache.
                    var oauth2 = new SaslMechanismOAuth2(
                        userName,
                        accessToken);

                    client.Authenticate(oauth2);
                    client.Send(message);
                    // Passing true sends QUIT before the socket is closed.
                    client.Disconnect(true);
                }

                LogManager.Logger.Info(
                    $"OAuth test email sent successfully to {recipients.Count} recipient(s).");

                RecordConnectionStatus(ConnectionStatus.Successful);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from parsing, connecting, authenticating or sending ends up here
                // and is reported as a broken connection.
                LogManager.Logger.Error(
                    "SendTestEmailOAuth failed due to unexpected exception.",
                    ex);

                RecordConnectionStatus(ConnectionStatus.Failed);
                return false;
            }
        }

        /// <summary>
        /// Fixed authority, token path and scope for the token endpoint; GenerateSmtpOAuthToken
        /// joins them as base, then tenant, then path.
        /// </summary>
        private static OAuthSettings BuildOAuthSettings()
        {
            return new OAuthSettings
            {
                AuthorityBaseUrl = "https://login.microsoftonline.com",
                TokenPath = "oauth2/v2.0/token",
                Scope = "https://outlook.office365.com/.default"
            };
        }

        /// <summary>
        /// Sends the test message over System.Net.Mail with the given settings and no address
        /// validation; a malformed sender or recipient makes MailAddress throw, which the catch
        /// reports as ConnectionBroken.
        /// </summary>
        public static bool SendTestEmailBasicAuth(IList<string> recipients, string from, string serverName, int port, string userName, string password, SmtpSecurityLevel securityLevel)
        {
            try
            {
                using (System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient())
                {

                    smtp.Host = serverName;
                    // A non-positive port leaves the client's default port in place instead of
                    // failing.
                    if (port > 0)
                    {
                        smtp.Port = port;
                    }
                    // Any security level other than None turns on EnableSsl, which makes
                    // System.Net.Mail negotiate TLS with STARTTLS on the same port.
                    smtp.EnableSsl = securityLevel != SmtpSecurityLevel.None;

                    // If specified, take the username, then if the username is empty, no credentials will be used to log on
                    if (!string.IsNullOrEmpty(userName))
                    {
                        smtp.UseDefaultCredentials = false;
                        var cred = new NetworkCredential(userName, password);
                        smtp.Credentials = cred;
                    }
                    else
                    {
                        // With no username the mail goes out unauthenticated; default credentials
                        // stay off in both branches, so the process's own Windows identity is not
                        // offered.
                        smtp.UseDefaultCredentials = false;
                        smtp.Credentials = null;
                    }

                    // Email Address for Email Sender
                    using (MailMessage mail = new MailMessage())
                    {
                        mail.From = new MailAddress(from);
                        // A null recipients list throws here and is caught, so it reports
                        // ConnectionBroken instead of returning false quietly as the OAuth test
                        // does.
                        foreach (string item in recipients)
                        {
                            mail.To.Add(new MailAddress(item));
                        }
                        mail.Subject = ServiceResources.TestEmail_Subject;
                        mail.Body = ServiceResources.TestEmail_Body;
                        // The test message is always sent at low priority.
                        mail.Priority = MailPriority.Low;
                        smtp.Send(mail);
                    }

                }
                LogManager.Logger.Info("Test Email sent.");
                RecordConnectionStatus(ConnectionStatus.Successful);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to send test email", ex);
                RecordConnectionStatus(ConnectionStatus.Failed);
                return false;
            }
        }

        /// <summary>
        /// Send the mail, do not statistic the flux
        /// </summary>
        /// <param name="recipients">Email Address Receivers</param>
        /// <param name="subject">Email Subject</param>
        /// <param name="body">Email Body</param>
        /// <param name="attachments">Email attachment  full path</param>
        public static void SendMail(IList<string> recipients, string subject, string body, IList<string> attachments, NotificationPriority priority = NotificationPriority.Medium)
        {
            // Passes a null task id and drops the bool result, so callers of this overload learn
            // of success or failure only through the connection events.
            SendMail(recipients, subject, body, attachments, null, priority);
        }

        /// <summary>
        /// Sends through MailKit using the stored email channel settings: the SMTP username is both
        /// the sender address and the OAuth login, and its domain selects the tenant. Returns false
        /// without raising an event when recipients are empty, the sender is invalid or no token is
        /// obtained.
        /// </summary>
        public static bool SendMailOAuth(IList<string> recipients, string subject, string body, IList<string> attachments, string taskGuid, NotificationPriority priority = NotificationPriority.Medium)
        {
            var emailConfig = ChannelService.GetAgentChannelByType(ChannelType.Email) as EmailChannelConfig;

            if (recipients == null || recipients.Count < 1) return false;

            try
            {
                // Validate sender
                if (!ValidateRules.ValidateEmailAddress(emailConfig.SmtpUserName))
                {
                    LogManager.Logger.Error("Invalid sender email address.");
                    return false;
                }

                var settings = BuildOAuthSettings();

                var accessToken = RefreshAccessToken(
                     GetTenantFromUsername(emailConfig.SmtpUserName),
                     emailConfig.ClientID,
                     emailConfig.ClientSecret,
                     settings);

                if (string.IsNullOrEmpty(accessToken))
                {
                    LogManager.Logger.Error(
                        "SendMailOAuth failed: access token is null or empty.");
                    return false;
                }

                // -------------------------
                // Build Message
                // -------------------------

                var message = new MimeMessage();
                message.From.Add(MailboxAddress.Parse(emailConfig.SmtpUserName));

                foreach (var r in recipients)
                {
                    // Recipients are not validated first; MailboxAddress.Parse throws on a bad
                    // address and the catch reports ConnectionBroken.
                    message.To.Add(MailboxAddress.Parse(r));
                }

                message.Subject = subject;

                // Any other priority value leaves the message's default priority unchanged.
                switch (priority)
                {
                    case NotificationPriority.Low:
                        message.Priority = MessagePriority.NonUrgent;
                        break;

                    case NotificationPriority.Medium:
                        message.Priority = MessagePriority.Normal;
                        break;

                    case NotificationPriority.High:
                        message.Priority = MessagePriority.Urgent;
                        break;
                }

                var bodyBuilder = new BodyBuilder();
                bodyBuilder.TextBody = body;

                // -------------------------
                // Attachments
                // -------------------------

                if (attachments != null)
                {
                    long original = attachments.Count;
                    long rejected = 0;

                    // The list is passed by reference and its count is read again after Trigger,
                    // so whatever the proxy does to the list decides both the notice below and
                    // which files get attached.
                    var proxy = new MailThresholdProxy(
                        recipients,
                        ref attachments,
                        taskGuid);

                    proxy.Trigger(ref rejected);

                    long allowed = attachments.Count;

                    // Example: 3 files passed in and 2 left afterwards gives 3 != 2, so the limit
                    // notice is appended. The notice goes into HtmlBody while TextBody keeps the
                    // original body, so the message carries a text part and an HTML part and only
                    // the HTML one shows it.
                    if (original != allowed)
                    {
                        long limit =
                            AgentController.Current
                                .ChannelConfig.EmailChannel
                                .MaxAttachmentSize;

                        body += Environment.NewLine;
                        body += "---------------------------------------------------------------------------------------------------------";
                        body += string.Format(
                            ServiceResources.Text_AttachSizeExceeded,
                            limit);

                        bodyBuilder.HtmlBody = body;
                    }

                    // Files that no longer exist are logged and skipped, so the mail still goes
                    // out without them.
                    foreach (var file in attachments)
                    {
                        if (File.Exists(file))
                        {
                            bodyBuilder.Attachments.Add(file);
                        }
                        else
                        {
                            LogManager.Logger.Error(
                                $"Attachment file not found: {file}");
                        }
                    }
                }

                // ToMessageBody yields a single text part, a text and HTML alternative, or a mixed
                // body with attachments, depending on what was set above.
                message.Body = bodyBuilder.ToMessageBody();

                // -------------------------
                // SMTP OAuth2 Send
                // -------------------------

                using (var client = new MailKit.Net.Smtp.SmtpClient())
                {
                    // Server and port come straight from the channel config without checks; any
                    // failure surfaces as an exception caught below.
                    client.Connect(
                        emailConfig.SmtpServer,
                        emailConfig.SmtpPort,
                        SecureSocketOptions.StartTls);

                    var oauth2 = new SaslMechanismOAuth2(
                        emailConfig.SmtpUserName,
                        accessToken);

                    client.Authenticate(oauth2);
                    client.Send(message);
                    client.Disconnect(true);
                }

                LogManager.Logger.Info("OAuth Email sent.");
                RecordConnectionStatus(ConnectionStatus.Successful);

                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(
                    "Failed to send OAuth email",
                    ex);

                RecordConnectionStatus(ConnectionStatus.Failed);
                return false;
            }
        }

        public static bool SendMail(IList<string> recipients, string subject, string body, IList<string> attachments, string taskGuid, NotificationPriority priority = NotificationPriority.Medium)
        {
            // Entry point for normal notifications: the config's auth type picks the path, and the
            // OAuth path does its own recipient check.
            var emailConfig = ChannelService.GetAgentChannelByType(ChannelType.Email) as EmailChannelConfig;


            if (emailConfig.SmtpAuthType == SmtpAuthenticationType.OAuth2)
            {
                return SendMailOAuth(recipients, subject, body, attachments, taskGuid, priority);
            }

            if (recipients == null || recipients.Count < 1) return false;

            try
            {
                using (var smtp = new System.Net.Mail.SmtpClient())
                {
                    smtp.Host = emailConfig.SmtpServer;
                    // Used as the service provider name for authentication under extended
                    // protection.
                    smtp.TargetName = Environment.MachineName;
                    smtp.Port = emailConfig.SmtpPort;
                    NetworkCredential cred = null;
                    // Credentials are set only when both username and password are present;
                    // otherwise Credentials is null and the server is used anonymously.
                    if (!string.IsNullOrEmpty(emailConfig.SmtpUserName) && !string.IsNullOrEmpty(emailConfig.SmtpPassword))
                    {
                        cred = new NetworkCredential(emailConfig.SmtpUserName, emailConfig.SmtpPassword);
                    }
                    smtp.Credentials = cred;
                    smtp.EnableSsl = emailConfig.SecurityLevel != SmtpSecurityLevel.None;

                    // The sender comes from AgentEmail here, while the OAuth path uses the SMTP
                    // username; an invalid address returns false without raising an event.
                    if (!ValidateRules.ValidateEmailAddress(emailConfig.AgentEmail))
                    {
                        LogManager.Logger.Error(string.Format("The email address is incorrect, please have a check and make sure the email address is correct."));
                        return false;
                    }

                    using (var mail = new MailMessage())
                    {
                        mail.From = new MailAddress(emailConfig.AgentEmail);

                        foreach (var item in recipients)
                        {
                            mail.To.Add(new MailAddress(item));
                        }
                        mail.Subject = subject;
                        mail.Body = body;
                        // Unknown values fall to default and keep MailMessage's Normal priority.
                        switch (priority)
                        {
                            case NotificationPriority.Low:
                                mail.Priority = MailPriority.Low;
                                break;
                            case NotificationPriority.Medium:
                                mail.Priority = MailPriority.Normal;
                                break;
                            case NotificationPriority.High:
                                mail.Priority = MailPriority.High;
                                break;
                            default:
                                break;
                        }
                        if (attachments != null)
                        {
                            // hope is the count before the proxy runs and actual the count after;
                            // they differ when the list was shortened.
                            long hope = 0, actual = 0;
                            hope = attachments.Count;

                            long rejected = 0;
                            var tp = new MailThresholdProxy(recipients, ref attachments, taskGuid);
                            tp.Trigger(ref rejected);

                            actual = attachments.Count;
                            if (hope != actual)
                            {
                                var maxSize = AgentController.Current.ChannelConfig.EmailChannel.MaxAttachmentSize;
                                // No newline goes before the separator here and the body stays
                                // plain text, so the notice follows the original text directly.
                                body += @"---------------------------------------------------------------------------------------------------------";
                                body += string.Format(ServiceResources.Text_AttachSizeExceeded, maxSize);
                                mail.Body = body;

                            }
                            foreach (var att in attachments)
                            {
                                // The Attachment constructor opens the file, so a missing path
                                // throws and the whole send ends in the catch, while the OAuth
                                // path skips such files.
                                mail.Attachments.Add(new Attachment(att));

                            }
                        }
                        smtp.Send(mail);
                    }
                }
                LogManager.Logger.Info("Email sent.");

                RecordConnectionStatus(ConnectionStatus.Successful);

                return true;
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to send email", e);
                RecordConnectionStatus(ConnectionStatus.Failed);
                return false;
            }
        }

        /// <summary>
        /// Maps an outcome to one of the three events; the null checks skip raising when nobody is
        /// subscribed. Handlers get a null sender and null args, so they learn only which event
        /// fired.
        /// </summary>
        private static void RecordConnectionStatus(ConnectionStatus status)
        {
            switch (status)
            {
                case ConnectionStatus.Successful:
                    if (ConnectionRestored != null)
                        ConnectionRestored(null, null);
                    break;
                case ConnectionStatus.Failed:
                    if (ConnectionBroken != null)
                        ConnectionBroken(null, null);
                    break;
                case ConnectionStatus.Unavailable:
                    if (ConnectionUnavailable != null)
                        ConnectionUnavailable(null, null);
                    break;
            }
        }

        /// <summary>
        /// Returns the domain part of an email-style username, used as the tenant segment of the
        /// token URL, or null on any failure, logging the reason but not the username itself.
        /// </summary>
        private static string GetTenantFromUsername(string username)
        {
            try
            {
                // Validate username
                if (string.IsNullOrEmpty(username))
                {
                    LogManager.Logger.Error(
                        $"GetTenantFromUsername failed: username is null or empty.");
                    return null;
                }

                // Validate email format      
                MailAddress address;
                try
                {
                    // MailAddress throws FormatException for a malformed address; it is turned
                    // into a null result here.
                    address = new MailAddress(username);
                }
                catch (FormatException ex)
                {
                    LogManager.Logger.Error(
                        $"GetTenantFromUsername failed: invalid email format for username.",
                        ex);
                    return null;
                }

                // Extract tenant (host portion only)
                var tenant = address.Host;
                if (string.IsNullOrEmpty(tenant))
                {
                    LogManager.Logger.Error(
                        $"GetTenantFromUsername failed: extracted host is null or empty for username.");
                    return null;
                }

                LogManager.Logger.Info($"Tenant extracted successfully from username");

                return tenant;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(
                    $"Unexpected error occurred while extracting tenant from username.",
                    ex);
                return null;
            }
        }

        /// <summary>
        /// The two fields of the token endpoint's JSON reply that the cache needs; ExpiresIn is in
        /// seconds.
        /// </summary>
        private class OAuthTokenResponse
        {
            public string AccessToken { get; set; }

            public int ExpiresIn { get; set; }
        }

        /// <summary>
        /// Makes one client-credentials token request and returns the token with its lifetime, or
        /// null on missing inputs, an HTTP error, an incomplete reply or any exception; it does not
        /// throw.
        /// </summary>
        private static OAuthTokenResponse GenerateSmtpOAuthToken(string tenantIdOrName, string clientId, string clientSecret, OAuthSettings settings)
        {
            try
            {
                // Validate Tenant
                if (string.IsNullOrEmpty(tenantIdOrName))
                {
                    LogManager.Logger.Error(
                        $"OAuth token generation failed: tenantIdOrName is null or empty.");
                    return null;
                }

                // Validate Client ID
                if (string.IsNullOrEmpty(clientId))
                {
                    LogManager.Logger.Error(
                        $"OAuth token generation failed: clientId is null or empty.");
                    return null;
                }

                // Validate Client Secret
                if (string.IsNullOrEmpty(clientSecret))
                {
                    LogManager.Logger.Error(
                        $"OAuth token generation failed: clientSecret is null or empty.");
                    return null;
                }

                // Validate Settings
                if (settings == null)
                {
                    LogManager.Logger.Error(
                        $"OAuth token generation failed: OAuthSettings is null.");
                    return null;
                }

                if (string.IsNullOrEmpty(settings.AuthorityBaseUrl)
                    || string.IsNullOrEmpty(settings.TokenPath)
                    || string.IsNullOrEmpty(settings.Scope))
                {
                    LogManager.Logger.Error(
                        $"OAuth token generation failed: OAuthSettings contains invalid values.");
                    return null;
                }

                // ---------------- Build Token Endpoint ----------------

                var authorityUrl =
                    $"{settings.AuthorityBaseUrl.TrimEnd('/')}/{tenantIdOrName}/{settings.TokenPath}";

                // A new HttpClient is created for each request and disposed afterwards; this runs
                // only on cache misses.
                using (var httpClient = new HttpClient())
                {
                    // Form fields for the client-credentials grant: the app authenticates as
                    // itself with its id and secret, with no user sign-in.
                    var body = new Dictionary<string, string>
                    {
                        ["client_id"] = clientId,
                        ["client_secret"] = clientSecret,
                        ["grant_type"] = "client_credentials",
                        ["scope"] = settings.Scope
                    };

                    LogManager.Logger.Info(
                        $"Requesting OAuth token from endpoint: {authorityUrl}");

                    // .Result blocks the caller until the response arrives, and RefreshAccessToken
                    // still holds tokenLock during this wait.
                    var response = httpClient
                        .PostAsync(authorityUrl, new FormUrlEncodedContent(body))
                        .Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        // The error body is logged so the endpoint's reason for refusing can be
                        // seen.
                        var errorResponse = response.Content.ReadAsStringAsync().Result;

                        LogManager.Logger.Error(
                            $"OAuth token request failed. StatusCode: {response.StatusCode}, Response: {errorResponse}");

                        return null;
                    }

                    var json = response.Content.ReadAsStringAsync().Result;

                    using (var doc = JsonDocument.Parse(json))
                    {
                        var root = doc.RootElement;

                        if (!root.TryGetProperty("access_token", out var accessTokenElement))
                        {
                            LogManager.Logger.Error(
                                $"OAuth token response does not contain access_token.");
                            return null;
                        }

                        if (!root.TryGetProperty("expires_in", out var expiresInElement))
                        {
                            LogManager.Logger.Error(
                                $"OAuth token response does not contain expires_in.");
                            return null;
                        }

                        var accessToken = accessTokenElement.GetString();
                        // GetInt32 throws if expires_in is not a JSON number that fits an int; the
                        // catch turns that into null.
                        var expiresIn = expiresInElement.GetInt32();

                        if (string.IsNullOrEmpty(accessToken))
                        {
                            LogManager.Logger.Error(
                                $"OAuth token response contains empty access_token.");
                            return null;
                        }

                        LogManager.Logger.Info(
                            "OAuth token generated successfully. Expires in {0} seconds.",
                            expiresIn);

                        return new OAuthTokenResponse
                        {
                            AccessToken = accessToken,
                            ExpiresIn = expiresIn
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(
                    $"Exception occurred while generating OAuth token.",
                    ex);

                return null;
            }
        }

        #region ITransaction Members

        public void commit(object source)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void rollback(object source)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
