/*
 * Event argument classes for reporting archive progress and errors. ZipProgressEventArgs carries
 * the current file name, processed amount, percent complete and a caller-supplied content object.
 * CompressProgressEventArgs adds nothing. ExtractProgressEventArgs and ZipErrorEventArgs add a
 * ContinueReading flag, plus a target or an exception, that can be set only through their
 * constructors.
 */
using System;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Utilities
{
	public class ZipProgressEventArgs : EventArgs
	{
		public string FileName
		{
			get;
			set;
		}

		public long Processed
		{
			get;
			set;
		}

		public float PercentComplete
		{
			get;
			set;
		}

		/// <summary>
		/// Opaque payload passed through unchanged from whoever raises the event.
		/// </summary>
		public object Content
		{
			get;
			set;
		}

		public ZipProgressEventArgs( string name, long processed, float percentComplete, object content )
		{
			FileName = name;
			Processed = processed;
			PercentComplete = percentComplete;
			Content = content;
		}
	}

	public class CompressProgressEventArgs : ZipProgressEventArgs
	{
		public CompressProgressEventArgs( string name, long processed, float percentComplete, object content )
			: base( name, processed, percentComplete,content )
		{
		}
	}

	public class ExtractProgressEventArgs : ZipProgressEventArgs
	{
		public bool ContinueReading
		{
			get;
			private set;
		}

		public long Target
		{
			get;
			private set;
		}

		/// <summary>
		/// Subclasses cannot change ContinueReading or Target later, so the values given here are
		/// final for handlers.
		/// </summary>
		public ExtractProgressEventArgs( string name, long processed, float percentComplete, object content, bool continueRedaing, long target )
			: base( name, processed, percentComplete, content )
		{
			this.ContinueReading = continueRedaing;
			this.Target = target;
		}
	}

	public class ZipErrorEventArgs : ZipProgressEventArgs
	{
		public Exception Exception
		{
			get;
			private set;
		}

		public bool ContinueReading
		{
			get;
			private set;
		}

		/// <summary>
		/// The exception and ContinueReading flag are fixed at construction, so handlers can read
		/// them but cannot change them.
		/// </summary>
		public ZipErrorEventArgs( string name, long processed, float percentComplete, object content, Exception exception, bool continueReading )
			: base( name, processed, percentComplete, content )
		{
			Exception = exception;
			ContinueReading = continueReading;
		}
	}
}
