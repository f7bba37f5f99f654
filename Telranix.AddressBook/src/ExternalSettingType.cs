/*
 * Kinds of setting value; zero is Invalid, so default(ExternalSettingType) is Invalid.
 */
using System;
using System.Data.SqlServerCe;

namespace Telranix.AddressBook
{
	public enum ExternalSettingType
	{
		Invalid = 0,
		String = 1,
	}


}
