/*
 * Holds customer identification values and renders them as a single-row XML result with five
 * String columns. The constructor sets every text field to empty, so each column is written as
 * empty text until a setter assigns a value. The rating starts at Excellent.
 */
using System;
using System.Security;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;


namespace BELTARIA.Agent.Service.Business.B1 
{
    public class CustomerInfo
    {
        String name;
        String address;
        String installNumber;
        /// <summary>
        /// Exposed as HardwardKey and written under the HARDWARE-KEY column.
        /// </summary>
        String hardwardKey;
        String systemNumber;
        RatingValue rating = RatingValue.Excellent;

        public CustomerInfo()
        {
            this.name = String.Empty;
            this.address = String.Empty;
            this.installNumber = String.Empty;
            this.hardwardKey = String.Empty;
            this.systemNumber = String.Empty;
        }

        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public RatingValue Rating
        {
            get { return this.rating; }
            set { this.rating = value; }
        }

        public String Address
        {
            get { return this.address; }
            set { this.address = value; }
        }


        public String InstallNumber
        {
            get { return this.installNumber; }
            set { this.installNumber = value; }
        }

        public String HardwardKey
        {
            get { return this.hardwardKey; }
            set { this.hardwardKey = value; }
        }

        public String SystemNumber
        {
            get { return this.systemNumber; }
            set { this.systemNumber = value; }
        }


        /// <summary>
        /// Builds the columns in a fixed order: name, address, installation number, system number,
        /// hardware key. It wraps them in Row Id 0 and then in a Result with status Successful.
        /// </summary>
        public string ToXml()
        {
            String result =
@"
<Result Status=""{0}"" Type=""Data"">    
	{1}
</Result>";

            String row =
@"
<Row Id=""{0}"">    
	{1}
</Row>";

            string row2 =
@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>";

            // Each value is escaped before it is inserted, so a name like A&B is written as
            // A&amp;B. The escaped text is passed as an argument, so braces in it are not read as
            // format items.
            row2 = string.Format(row2, "Customer Name", "String", SecurityElement.Escape(this.name));
            row2 += string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Customer Address", "String", SecurityElement.Escape(this.address));
            row2 += string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Installation Number", "String", SecurityElement.Escape(this.installNumber));
            row2 += string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "System Number", "String", SecurityElement.Escape(this.systemNumber));
            row2 += string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "HARDWARE-KEY", "String", SecurityElement.Escape(this.hardwardKey));
            // The row template is formatted once with the finished columns as its argument. The
            // result then becomes the argument of the Result template.
            row = string.Format(row, "0", row2);
            result = string.Format(result, "Successful", row);
            return result;
        }
    }
}
