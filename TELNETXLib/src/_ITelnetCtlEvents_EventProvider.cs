/*
 * Exposes a COM object's _ITelnetCtlEvents outgoing events as .NET events through connection
 * points; the constructor keeps the container and Init looks up the connection point.
 */
#pragma warning disable 108

namespace TELNETXLib
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Collections;
	using System.Security.Permissions;

	internal sealed partial class _ITelnetCtlEvents_EventProvider :
		_ITelnetCtlEvents_Event,
		IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// The event interface's GUID selects which connection point the container returns.
			Guid connectionPointGuid = typeof(_ITelnetCtlEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref connectionPointGuid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}

		public _ITelnetCtlEvents_EventProvider (object container)
		{
			// Throws InvalidCastException if container does not implement
			// IConnectionPointContainer.
			m_ConnectionPointContainer = (IConnectionPointContainer) container;
		}

		public void Dispose() 
		{ 
			this.Finalize(); 
			System.GC.SuppressFinalize(this); 
		}
	}
}
