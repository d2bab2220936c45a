/*
 * Lists the radio query commands with implicit values, numbered from zero in declaration order.
 */
using ErrorLogging;
using constants;

namespace CommunicationController
{
	public enum enumCommand
	{
		QUERYRADIOMODELNUMBER, 
		QUERYRADIOSERIALNUMBER, 
		QUERYRADIOFIRMWAREVERSION, 
		QUERYRADIOCODEPLUGVERSION, 
		QUERYRADIOREGION, 
		QUERYRADIOBANDMODENUMBER, 
		QUERYRADIOBATTERYSTATUS, 
		QUERYRADIOSOFTWAREMODE,
		QUERYRADIORESET, 
		QUERYRADIOPASSWORD
	};
}
