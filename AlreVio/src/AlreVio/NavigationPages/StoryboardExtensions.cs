// Extensions to facilitate using Storyboard.Begin() as a task.
namespace AlreVio.NavigationPages
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Media.Animation;

    public static class StoryboardExtensions
    {
        /// <summary>
        /// Returns a task that completes when the storyboard's Completed event fires. A null
        /// storyboard gives a faulted task instead of a thrown exception.
        /// </summary>
        public static Task BeginAsync(this Storyboard storyboard)
        {
            // Hook into the completed event of the storyboard to allow for task completed semantics.
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

            if (storyboard == null)
            {
                tcs.SetException(new ArgumentNullException());
            }
            else
            {
                // Hook into the completed event to signal the task completed when that event is fired.
                EventHandler onComplete = null;
                // Unsubscribes before completing, so a later run of the same storyboard does not
                // call SetResult a second time, which would throw.
                onComplete = (s, e) =>
                    {
                        storyboard.Completed -= onComplete;
                        tcs.SetResult(true);
                    };
                // Subscribes before Begin so a completion raised during Begin is not missed.
                storyboard.Completed += onComplete;

                // Start the animation.
                storyboard.Begin();
            }

            return tcs.Task;
        }
    }
}
