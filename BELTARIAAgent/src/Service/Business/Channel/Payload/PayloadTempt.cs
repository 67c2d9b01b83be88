/*
 * Base class for text payloads built from a format template. It has helpers to embed one payload
 * inside another and to encode a payload as Base64, with optional compression first.
 */
using System;
using System.Text;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Channel.Payload
{
    abstract class PayloadTempt
    {
        /// <summary>
        /// Defaults to "{0}", so Payload() on a bare instance returns that literal until
        /// EmbedPayload fills the slot.
        /// </summary>
        protected string payloadTemplate = "{0}";

        /// <summary>
        /// Returns the other payload's text as it is, or the Base64 of its UTF-8 bytes when
        /// isBase64 is set; for example "abc" becomes "YWJj".
        /// </summary>
        public static string EmbedPayloadConvert(bool isBase64, PayloadTempt payload)
        {
            string rtupPayload = payload.Payload();
            if (isBase64)
            {
                rtupPayload = Convert.ToBase64String(Encoding.UTF8.GetBytes(rtupPayload));
            }

            return rtupPayload;
        }


        public void EmbedPayload(bool isBase64, PayloadTempt payload)
        {
            string rtupPayload = payload.Payload();

            if (isBase64)
            {
                rtupPayload = Convert.ToBase64String(Encoding.UTF8.GetBytes(rtupPayload));
            }

            // Formatting uses up the {0} slot, so after this call the template holds the converted
            // text in place of the slot.
            payloadTemplate = String.Format(payloadTemplate, rtupPayload);
        }


        public virtual string Payload()
        {
            return payloadTemplate;
        }


        /// <summary>
        /// Convert the paylaod to base64 data
        /// </summary>        
        public virtual string PayloadBase64(CompressionAlgType compressionType)
        {
            // When no algorithm exists for compressionType, the Payload() text is Base64-encoded
            // as plain UTF-8; otherwise the compressed bytes are encoded.
            var alg = CompressionAlgFactory.GetCompressionAlg(compressionType);
            if (alg != null)
            {
                byte[] data = alg.CompressData(Payload());
                return Convert.ToBase64String(data);
            }
            else
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(Payload()));
            }
        }
    }
}
