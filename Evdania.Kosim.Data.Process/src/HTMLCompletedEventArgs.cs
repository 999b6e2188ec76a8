/*
 * Completion data for an asynchronous operation: the constructor passes the exception, the
 * cancellation flag and the caller's state straight to AsyncCompletedEventArgs and adds nothing of
 * its own.
 */
using Evdania.Kosim.Data.Inventory;
using System;
using System.Resources;
using System.Windows.Forms;

namespace Evdania.Kosim.Data.Process
{
    public class HTMLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        // Public Methods (1) 

        public HTMLCompletedEventArgs(Exception e, bool canceled, object state)
            : base(e, canceled, state)
        {
        }
    }
}
