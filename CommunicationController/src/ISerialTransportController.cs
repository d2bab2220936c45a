using System;
using System.Collections;
using System.Runtime.InteropServices;
using ErrorLogging;

namespace CommunicationController
{
	/// <summary>Information about Hardware Devices</summary>
	public struct DeviceInfo
	{
		/// <summary>
		/// Both fields are plain strings, so an unset DeviceInfo holds null in each rather than an
		/// empty string.
		/// </summary>
		public string strComPort;
		public string strSerialNo;
	};
	/// <summary>
	/// The device text crosses the native boundary as a COM BSTR, so the delegate signature must
	/// keep this marshalling to match the caller.
	/// </summary>
	internal delegate void DAddDeviceInfo([MarshalAs(UnmanagedType.BStr)]String strDeviceInfo);
	/// <summary>
	/// The return and every argument are fixed as BSTR or 32-bit unsigned values so the delegate
	/// can be called from native code with a stable layout.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U4)]
	internal delegate UInt32 DLogAppErr([MarshalAs(UnmanagedType.U4)]UInt32 Error,
										[MarshalAs(UnmanagedType.BStr)]String strSource,
										[MarshalAs(UnmanagedType.BStr)]String strMessage,
										[MarshalAs(UnmanagedType.BStr)]String strStackTrace);
	/// <summary>Summary description for ISerialTransportController</summary>
	public interface ISerialTransportController
	{
		/// <summary>
		///  Open the Communication Controller Processing threads.
		/// </summary>
		void OpenController();
		/// <summary>
		///  Close the Communication Controller Processing threads.
		/// </summary>
		void CloseController();

		/// <summary>Returns a pointer to the master transport controller class.</summary>
		IntPtr GetPointer();
		/// <summary>Opens the device.</summary>
		void Open(string SerialInterfaceName, uint SerialInterfaceType, out UInt32 uiHandle);
		/// <summary>Is the device open?</summary>
		bool IsOpen(string SerialInterfaceName, uint SerialInterfaceType, out UInt32 uiHandle);
		/// <summary>Closes the device.</summary>
		void Close(UInt32 uiHandle);
		/// <summary>Gets a device list.</summary>
		void ListConnectedDevices(out ArrayList alDeviceList);
	};
}
