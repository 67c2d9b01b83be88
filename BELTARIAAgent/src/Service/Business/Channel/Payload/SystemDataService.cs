/*
 * Passes the system data string given at construction straight to SimpleTempt, without rewriting
 * it.
 */
namespace BELTARIA.Agent.Service.Business.Channel.Payload
{
    class SystemDataService : PayloadTempt
    {
        string systemNumber;
        string systemData;

        public SystemDataService(string systemNumber, string systemData)
        {
            this.systemNumber = systemNumber;
            this.systemData = systemData;
        }

        /// <summary>
        /// A new SimpleTempt is built on each call.
        /// </summary>
        public override string Payload()
        {
            SimpleTempt st = new SimpleTempt(systemData);
            return st.Payload();
        }
    }
}
