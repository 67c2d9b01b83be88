/*
 * Holds network interface details for one machine and renders a list of them as an XML result, one
 * Row per machine with five String-typed columns. The NIC count is stored as an integer and turned
 * into text only when rendered. The port count and the other details are stored and written as
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;

namespace BELTARIA.Agent.Service.Business.B1
{
    public  class NICInfoEntity
    {
        String machineName;
        Int32 nicCount;
        String openedPortCount;
        String vpnOrBroadband;
        String networkType;

        public String MachineName
        {
            get { return this.machineName; }
            set { this.machineName = value; }
        }
        
        public Int32 NICCount
        {
            get { return this.nicCount; }
            set {  this.nicCount = value; }
        }

        public String OpenedPortCount
        {
            get { return this.openedPortCount; }
            set { this.openedPortCount = value; }
        }

        public String VpnOrBroadband
        {
            get { return this.vpnOrBroadband; }
            set { this.vpnOrBroadband = value; }
        }

        public String NetworkType
        {
            get { return this.networkType; }
            set { this.networkType = value; }
        }

        /// <summary>
        /// Accepts any IList, and Row Ids are 1-based positions, so the first machine is Row 1. An
        /// empty list gives a Result with no rows.
        /// </summary>
        public static string ToXml(IList<NICInfoEntity> nicInfoEntity)
        {
            //Create rows
            StringBuilder rows = new StringBuilder();
            for (int i = 0; i < nicInfoEntity.Count; i++)
            {
                //Create row
                StringBuilder row = new StringBuilder();
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Machine Name", "String", SecurityElement.Escape(nicInfoEntity[i].MachineName)));
                // Int32.ToString yields digits with an optional sign, which escaping leaves
                // unchanged, so a count of 3 is written as 3.
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Number Of NIC Installed (including virtual)", "String", SecurityElement.Escape(nicInfoEntity[i].NICCount.ToString())));
                // These values are caller-set strings. Escape turns characters such as < and &
                // into entities, and a null value becomes an empty column.
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Number Of Ports Opening", "String", SecurityElement.Escape(nicInfoEntity[i].OpenedPortCount)));
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "VPN / Broadband", "String", SecurityElement.Escape(nicInfoEntity[i].VpnOrBroadband)));
                row.Append(string.Format("\r\n<Column Name=\"{0}\" Type=\"{1}\">{2}</Column>", "Network Type", "String", SecurityElement.Escape(nicInfoEntity[i].NetworkType)));

                rows.Append(string.Format(
@"
<Row Id=""{0}"">    
	{1}
</Row>",
                    (i + 1).ToString(),
                    row.ToString()));
            }

            // The row text is passed to the Result template as an argument, so braces inside
            // values are not read as format items.
            return string.Format(
@"
<Result Status=""{0}"" Type=""Data"">    
	{1}
</Result>",
                "Successful", rows.ToString());
        }
    }
}
