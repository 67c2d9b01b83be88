/*
 * Holds whether notifications are on and who receives them. Setters are routed through the base
 * Entity's UpdateProperty, and Clone copies both values.
 */
using System;
using System.Collections.Generic;

namespace BELTARIA.Agent.Common.Entities
{
	[Serializable]
	public class Notification : Entity, ICloneable
	{
		#region Properties
		/// <summary>
		/// If notification is enabled
		/// </summary>
		public bool Enabled
        {
			get { return enabled; }
			set { this.UpdateProperty("enabled", value); }
		}

		/// <summary>
		/// Notification recipients
		/// </summary>
		public IList<string> Recipients
        {
			get { return recipients; }
			set { this.UpdateProperty("recipients", value); }
		}
		#endregion

		#region private attributes

		private bool enabled = false;
		private List<string> recipients = new List<string>();

		#endregion

		#region ICloneable Members
		public object Clone()
		{
			Notification tmpNotification = new Notification();

			tmpNotification.enabled = this.enabled;

			// The recipients are copied into a new List, so adding to or removing from the clone's
			// list leaves this instance untouched; a null list stays null in the copy.
			if (this.recipients == null) { tmpNotification.recipients = null; }
			else
			{
				var tmpList = new List<string>();
				tmpList.AddRange(this.recipients);
				tmpNotification.recipients = tmpList;
			}

			return tmpNotification;
		}
		#endregion
	}
}
