#pragma warning disable 108, 465

namespace TELNETXLib
{
	using System;
	using System.Runtime.InteropServices;

	internal sealed partial class _ITelnetCtlEvents_EventProvider
	{
		/// <summary>
		/// Unadvises every sink helper and releases the connection point; does nothing when Init
		/// never ran, and never throws.
		/// </summary>
		public void Finalize()
		{
			lock (this)
			{
				try
				{
					if (m_ConnectionPoint != null)
					{
						foreach (_ITelnetCtlEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
						{
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						}
						Marshal.ReleaseComObject(m_ConnectionPoint);
					}
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
