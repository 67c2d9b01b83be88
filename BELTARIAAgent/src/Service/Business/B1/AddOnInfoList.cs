/*
 * Collects add-on entries and renders them as one XML result, with each entry inside its own Row
 * element and all rows inside a Result element whose status is always Successful. Add drops null
 * entries, so ToXml can call ToXml on every stored entry.
 */
using System;
using System.Collections.Generic;

using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;


namespace BELTARIA.Agent.Service.Business.B1 
{
    public class AddOnInfoList
    {
        List<AddOnInfo> addOnList;
        RatingValue rating = RatingValue.Excellent;

        public AddOnInfoList()
        {
            this.addOnList = new System.Collections.Generic.List<AddOnInfo>();
        }

        public RatingValue Rating
        {
            get { return this.rating; }
            set { this.rating = value; }
        }

        /// <summary>
        /// A null entry is logged as a warning and not stored, so the list never holds null.
        /// </summary>
        public void Add(AddOnInfo addon)
        {
            if (addon == null)
            {
                LogManager.Logger.Warning("Null object passed in AddOnInfoList.Add(). Ignore the addon info.");
            }
            else
            {
                addOnList.Add(addon);
            }
        }

        public string ToXml()
        {
            String result =
@"
<Result Status=""{0}"" Type=""Data"">    
	{1}
</Result>";

            String rows = string.Empty;

            // Row Ids are zero-based list positions, so two entries give Row Id 0 and Row Id 1. An
            // empty list yields a Result with no rows.
            for (int i = 0; i < addOnList.Count; i++)
            {
                // Each row is formatted on its own before it is appended, so earlier row text is
                // never formatted again.
                String row =
@"
<Row Id=""{0}"">    
	{1}
</Row>";
                AddOnInfo ad = addOnList[i];
                rows += string.Format(row, i, ad.ToXml());
            }

            result = string.Format(result, "Successful", rows);
            return result;
        }
    }


}
