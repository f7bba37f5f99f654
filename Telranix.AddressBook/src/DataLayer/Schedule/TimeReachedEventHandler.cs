/*
 * Internal callback signature that receives a single DateTime and returns nothing.
 */
using System;

namespace Telranix.AddressBook.DataLayer.Schedule
{
	internal delegate void TimeReachedEventHandler(DateTime Time);
}
