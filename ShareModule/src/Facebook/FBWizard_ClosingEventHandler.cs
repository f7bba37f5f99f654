/*
 * Declares a delegate type for handlers that take a sender object and EventArgs.
 */
using System;

namespace ShareModule.Facebook
{
    public delegate void ClosingEventHandler(object sender, EventArgs e);
}
