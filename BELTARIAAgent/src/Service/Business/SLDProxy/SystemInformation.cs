/*
 * Holds one named value with a numeric ID; name and value start empty, ID zero. ToString gives
 * name=value, e.g. Name "Mode", Value "1" yields "Mode=1".
 */
namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class SystemInformation
    {
        private string _Name = string.Empty;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Value = string.Empty;
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        private int _ID = 0;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public override string ToString()
        {
            return string.Format("{0}={1}", Name, Value);
        }
        
    }
}
