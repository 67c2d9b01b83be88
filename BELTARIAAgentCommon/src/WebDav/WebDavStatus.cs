/*
 * Represents an HTTP or WebDAV status as a numeric code and a description, either parsed from a
 * status line or taken from the static instances. Equality, hashing and the == and != operators
 * use the code alone. The internal Is properties group the codes each operation accepts as success
 * by comparing against the static instances, so a parsed status matches whatever its description
 * text.
 */
using System;

using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.WebDav
{
    [Serializable]
    public struct WebDavStatus
    {
        readonly int code;
        readonly String description;

        public WebDavStatus(int code, String description)
        {
            this.code = code;
            this.description = description;
        }

        /// <summary>
        /// Expects a status line such as HTTP/1.1 200 OK, or a bare code; returns the code and the
        /// remaining text as the description.
        /// </summary>
        public static WebDavStatus Parse(String status)
        {
            if (String.IsNullOrEmpty(status))
            {
                // An empty string is rejected here as well as null.
                throw new ArgumentNullException("status");
            }
            status = status.Trim();

            String codeTxt;
            String desc;

            //ステータスコード用とDESC用を取っておく。
            int padCh = status.IndexOf(' ');
            // With no space, the whole trimmed text is the code, as in 404 with an empty
            // description.
            if (padCh == -1)
            {
                codeTxt = status;
                desc = String.Empty;
            }
            else
            {
                // The first token is dropped: HTTP/1.1 200 OK leaves 200 OK, giving code 200 and
                // description OK. Input must therefore start with a token before the code; 207
                // Multi-Status would try to parse Multi-Status as the code.
                String rest = status.Substring(padCh).Trim();
                padCh = rest.IndexOf(' ');
                if (padCh == -1)
                {
                    codeTxt = rest;
                    desc = String.Empty;
                }
                else
                {
                    codeTxt = rest.Substring(0, padCh);
                    desc = rest.Substring(padCh).Trim();
                }
            }

            int code;
            try
            {
                code = Int32.Parse(codeTxt);
            }
            catch
            {
                // Non-numeric or out-of-range codes end here; the original parse exception is not
                // kept.
                throw new ArgumentException("Failed to extract status code from string: " + status);
            }
            return new WebDavStatus(code, desc);
        }


        public int Code
        {
            get { return code; }
        }

        public String Description
        {
            get { return description; }
        }

        /// <summary>
        /// The description is ignored: new WebDavStatus(200, "Fine") equals OK.
        /// </summary>
        public Boolean Equals(WebDavStatus status)
        {
            return code == status.code;
        }

        public override bool Equals(object obj)
        {
            return obj is WebDavStatus && Equals((WebDavStatus)obj);
        }

        public static bool operator ==(WebDavStatus status1, WebDavStatus status2)
        {
            return status1.code == status2.code;
        }
        public static bool operator !=(WebDavStatus status1, WebDavStatus status2)
        {
            return status1.code != status2.code;
        }

        public override int GetHashCode()
        {
            // Using the code as the hash keeps hashing consistent with code-only equality.
            return code;
        }

        internal Boolean IsCreateOk
        {
            get { return Equals(Created); }
        }

        internal Boolean IsDeleteOk
        {
            get { return Equals(OK) || Equals(NoContent); }
        }

        internal Boolean IsOk
        {
            get { return Equals(OK); }
        }

        internal Boolean IsCopyMoveOk
        {
            get { return Equals(NoContent) || Equals(Created); }
        }

        internal Boolean IsGetOk
        {
            get { return Equals(OK) || Equals(PartialContent); }
        }

        internal Boolean IsPutOk
        {
            get { return Equals(OK) || Equals(Created) || Equals(NoContent); }
        }

        internal Boolean IsUnlockOk
        {
            get { return Equals(OK) || Equals(NoContent); }
        }

        internal Boolean IsHeadOk
        {
            // 404 counts as an acceptable HEAD outcome, so a missing resource is not treated as a
            // failed request.
            get { return Equals(OK) || Equals(NotFound); }
        }

        internal Boolean IsUpdateOk
        {
            // None, code 0, is also accepted for updates.
            get { return Equals(OK) || Equals(None); }
        }

        internal Boolean IsSuccess
        {
            // Integer division picks the hundreds digit: 207 / 100 = 2 is success, while 199 gives
            // 1 and 300 gives 3.
            get { return (code / 100) == 2; }
        }

        /// <summary>
        /// Code 0 with an empty description; IsUpdateOk accepts it as success.
        /// </summary>
        public static readonly WebDavStatus None = new WebDavStatus(0, "");
        public static readonly WebDavStatus BadRequest = new WebDavStatus(400, "Bad Request");
        public static readonly WebDavStatus Unauthorized = new WebDavStatus(401, "Unauthorized");
        public static readonly WebDavStatus OK = new WebDavStatus(200, "OK");
        public static readonly WebDavStatus Created = new WebDavStatus(201, "Created");
        public static readonly WebDavStatus NoContent = new WebDavStatus(204, "No Content");
        public static readonly WebDavStatus PartialContent = new WebDavStatus(206, "Partial Content");
        public static readonly WebDavStatus MultiStatus = new WebDavStatus(207, "Multi-Status");
        public static readonly WebDavStatus NotFound = new WebDavStatus(404, "Not Found");
        public static readonly WebDavStatus MethodNotAllowed = new WebDavStatus(405, "Method Not Allowed");
        public static readonly WebDavStatus PreconditionFailed = new WebDavStatus(412, "Precondition Failed");
        public static readonly WebDavStatus Locked = new WebDavStatus(423, "Locked");
        public static readonly WebDavStatus DependencyFailed = new WebDavStatus(424, "Dependency Failed");
        public static readonly WebDavStatus Forbidden = new WebDavStatus(403, "Forbidden");
        public static readonly WebDavStatus Conflict = new WebDavStatus(409, "Conflict");
        public static readonly WebDavStatus NotImplemented = new WebDavStatus(501, "Not Implemented");
        public static readonly WebDavStatus BadGateway = new WebDavStatus(502, "Bad Gateway");
        public static readonly WebDavStatus InsufficientStorage = new WebDavStatus(507, "Insufficient Storage");//webdavex リクエストされたメソッドに対して、リソースのストレージ空き容量が不足していることを示す
    }
}
