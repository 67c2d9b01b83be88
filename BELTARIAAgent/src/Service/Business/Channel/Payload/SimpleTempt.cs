/*
 * Wraps a fixed string as a payload whose template is that string.
 */
namespace BELTARIA.Agent.Service.Business.Channel.Payload
{
    class SimpleTempt : PayloadTempt
    {
        public SimpleTempt(string simplePayload)
        {
            this.payloadTemplate = simplePayload;

        }
    }
}
