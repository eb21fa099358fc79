/*
 * Declares two internal enums: MouseMode with explicit values 0 to 2, and StatusType, whose
 * members take implicit values On = 0, Off = 1.
 */
namespace valsaVia.Utility
{
	internal enum MouseMode
	{
		Entering = 0,
		Out = 1,
		Press = 2
	}
	internal enum StatusType
	{
		On,
		Off
	}
}
