/*
 * Carries a numeric id and a message along with a WPF routed event, so handlers of that event can
 * read both.
 */
using System.Windows ;

namespace WpfPhotoEditor.UserExperience 
{
   public class UEEventArgs : RoutedEventArgs
   {
      public int EventId { get; set; }
      public string EventMessage { get; set; }

      public UEEventArgs( RoutedEvent routedEvent , int eventId , string message ) : base ( routedEvent )
      {
         EventId = eventId;
         EventMessage = message;
      }
   }
}
