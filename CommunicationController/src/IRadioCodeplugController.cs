/*
 * Declares operations to open a codeplug controller on a serial transport handle, send string
 * commands, and read or write codeplug sections as byte arrays.
 */
using System;
using ErrorLogging;
using constants;

namespace CommunicationController
{
	/// <summary>Summary description for IRadioCodeplugController.</summary>
	public interface IRadioCodeplugController
	{
		uint GetSerialHandle();
		bool IsOpen();
		void Open(IntPtr pSerialTransport, uint uiHandleToSerial, ILogApplicationError objLogAppErr, 
			uint uiTargetDevice, CCPTags.SetProgressBar pfSetProgressBar);
		void Close();
		void IoControl(String strCommand, ref String strParams);
		/// <summary>
		/// The array is passed by ref, so an implementation may replace it with a new one.
		/// </summary>
		void ReadSection(CommCtnl_BCodeplug_Section_E eSection, ref byte[] abData);
		void WriteSection(CommCtnl_BCodeplug_Section_E eSection, ref byte[] abData);
	}
}
