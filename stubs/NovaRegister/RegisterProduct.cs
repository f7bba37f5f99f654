// Stand-in for NovaRegister's RegisterProduct (not served): the online product registration. The registration
// service cannot be reached from here, so Register registers nothing and fails the way an unreachable service
// does: it throws, and the caller shows the message.
using System;

namespace NovaRegister
{
    public static class RegisterProduct
    {
        /// <summary>
        /// Would show the registration page at url for the product in a window of the given size over owner, and
        /// return true once registered.
        /// </summary>
        public static bool Register(string url, int productId, object owner, int width, int height)
        {
            throw new InvalidOperationException("The registration service at " + url + " can't be reached. Please try again later.");
        }
    }
}
