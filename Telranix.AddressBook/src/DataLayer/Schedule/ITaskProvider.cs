/*
 * Supplies tasks and merges them into the scheduler's pending and running lists.
 */
using System.Collections.Generic;

namespace Telranix.AddressBook.DataLayer.Schedule
{
	public interface ITaskProvider
	{
		List<ITask> Tasks
		{
			get;
		}
		void SynchronizeTasks(List<ITask> schedulerTasks, List<ITask> schedulerRunningTasks);
	}
}
