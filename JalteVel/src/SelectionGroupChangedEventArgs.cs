using System;
using System.Windows;

namespace JalteVel
{
	/// <summary>
	/// Provides data for the <see cref="DataGridGrouping.SelectionGroupChanged"/> event.
	/// </summary>
	public class SelectionGroupChangedEventArgs : RoutedEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelectionGroupChangedEventArgs"/> class.
		/// </summary>
		/// <param name="id">The routed event identifier for this instance of the <see cref="RoutedEventArgs"/> class.</param>
		/// <param name="oldValue">The old SelectionGroup value.</param>
		/// <param name="newValue">The new SelectionGroup value.</param>
		public SelectionGroupChangedEventArgs( RoutedEvent id, object oldValue, object newValue )
		{
			// The parameterless base constructor leaves RoutedEvent unset, so it is assigned here.
			// RaiseEvent needs it set, and WPF refuses a change while the args are being routed.
			this.RoutedEvent = id;
            this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectionGroupChangedEventArgs"/> class.
		/// </summary>
		/// <param name="oldValue">The old SelectionGroup value.</param>
		/// <param name="newValue">The new SelectionGroup value.</param>
        internal SelectionGroupChangedEventArgs( object oldValue, object newValue )
			: this( DataGridGrouping.SelectionGroupChangedEvent, oldValue, newValue )
		{
		}

		/// <summary>
		/// Gets or sets the old SelectionGroup value.
		/// </summary>
        public object OldValue { get; set; }

		/// <summary>
		/// Gets or sets the new SelectionGroup value.
		/// </summary>
        public object NewValue { get; set; }

		/// <summary>
		/// Performs the type cast on the target and event handler, before it is called.
		/// </summary>
		/// <param name="genericHandler">The generic event handler.</param>
		/// <param name="genericTarget">The generic target on which the <paramref name="genericHandler"/> is invoked.</param>
		protected override void InvokeEventHandler( Delegate genericHandler, object genericTarget )
		{
			// The direct cast avoids the base class's reflective DynamicInvoke. A handler of any
			// other delegate type registered for this event throws InvalidCastException here.
			SelectionGroupChangedEventHandler handler = ( SelectionGroupChangedEventHandler )genericHandler;
			handler( genericTarget, this );
		}
	}
}
