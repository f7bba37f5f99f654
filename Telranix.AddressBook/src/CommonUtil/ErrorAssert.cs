/*
 * Runtime precondition checks that stop the caller with AssertException when a condition fails.
 * AssertException has no access modifier, so it is internal, and code outside this assembly can
 * catch it only as Exception.
 */
using System;

namespace Telranix.AddressBook.CommonUtil
{
	class AssertException : Exception
	{
		public AssertException()
			: base()
		{
		}

		public AssertException(string message)
			: base(message)
		{ 
		}

		public AssertException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// Each failed check is reported through CSReportError and then throws AssertException.
	/// </summary>
	public class ErrorAssert
	{
		public static void NotNull(object target, string message )
		{
			if (null == target)
			{
                // Reporting comes before the throw, so the message is recorded even if a caller
                // catches the exception.
                CSReportError.ReportError(message);
				throw new AssertException(message);
			}
		}

		public static void IsTrue(bool value, string message)
		{
			if (!value)
			{
                CSReportError.ReportError(message);
				throw new AssertException(message);
			}
		}

		public static void IsFalse(bool value, string message)
		{
			// The comparison inverts the flag, so IsFalse(true, m) fails through IsTrue with the
			// same message m.
			ErrorAssert.IsTrue(false == value, message);
		}
	}
}
