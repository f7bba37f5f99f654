/*
 * Declares a schedulable task that runs silently or interactively, exposing its trigger and
 * whether it recurs.
 */
namespace Telranix.AddressBook.DataLayer.Schedule
{
	public interface ITask
	{
		bool DoSilent();

		bool DoInteractively(Scheduler.UserInteractiveTaskCompleteDelegate deleg);

		void OnTaskComplete();

		Telranix.AddressBook.DataLayer.BusinessObject.Trigger Trigger
		{
			get;
		}

		bool HasNextTime
		{
			get;
		}

		bool IsUserInteractiveDo
		{
			get;
		}
	}
}
