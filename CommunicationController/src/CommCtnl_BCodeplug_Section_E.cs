namespace CommunicationController
{
	/// <summary>
	/// enumeration values indicate the BCodeplug segments which can
	/// be accessed for read/write operations through the interface
	/// </summary>
	public enum CommCtnl_BCodeplug_Section_E
	{
		/// <summary>The model definition section is a read/write-able section</summary> 
		BCP_MODEL_DEFINITION_SECTION = 0, 
		/// <summary>The device wide config section is a read/write-able section</summary>
		BCP_ALL_RADIO_WIDE_SECTION,          
		/// <summary>All of the channels in the device is a read/write-able section</summary>
		BCP_ALL_EACH_CHANNEL_SECTION,          
		/// <summary>The radio identifier is a read/write-able section.</summary>
		BCP_ALL_RADIO_INDIVIDUAL_SECTION
	};
}
