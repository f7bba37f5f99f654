using Telranix.AddressBook;

namespace Telranix.AddressBook.DataLayer.Schedule
{
}
