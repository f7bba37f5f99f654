/*
 * Keeps a bounded, linear history of BmpSourceInfo states in a linked list with a cursor,
 * _current. AddItem cuts off every node after the cursor, appends the new item as current, and
 * drops the oldest node once more than 32 remain. MoveNext and MovePrevious step the cursor.
 * Whenever the cursor leaves a node, that node's BmpSource is set to null and a collection is
 * forced, so after these calls only the current item holds a bitmap. Removing a node also deletes
 * its file unless the item is marked original.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;

using Telranix.PhotoEffectUILib.Helper;
using CommonUtilLibrary.UI;
using System.Windows;
using Telranix.PhotoEffectLibrary;

namespace Telranix.PhotoEffectUILib.Base
{
    class BmpSourceCache : LinkedList<BmpSourceInfo>, IDisposable
    {
        /// <summary>
        /// Upper bound on Count, checked after each AddItem; the 33rd item pushes out the first.
        /// </summary>
        private const int CacheSize = 32;

        /// <summary>
        /// Cursor into the list; it is null while the list is empty and after ClearAll, which makes
        /// CurrentItem return null and both CanMove checks return false.
        /// </summary>
        private LinkedListNode<BmpSourceInfo> _current;
        public BmpSourceInfo CurrentItem
        {
            get
            {
                if (_current != null)
                {
                    return (_current.Value);
                }
                return (null);
            }
        }

        public Boolean CanMoveNext()
        {
            if (_current != null && _current.Next != null)
            {
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Returns null and changes nothing when there is no next node; otherwise the bitmap of the
        /// node being left is released before the cursor steps.
        /// </summary>
        public BmpSourceInfo MoveNext()
        {
            if (this.CanMoveNext() == true)
            {
                _current.Value.BmpSource = null;
                _current = _current.Next;
                GC.Collect();
                return (_current.Value);
            }
            return (null);
        }

        public Boolean CanMovePrevious()
        {
            if (_current != null && _current.Previous != null)
            {
                return (true);
            }
            return (false);
        }

        public BmpSourceInfo MovePrevious()
        {
            if (this.CanMovePrevious() == true)
            {
                _current.Value.BmpSource = null;
                _current = _current.Previous;
                GC.Collect();
                return (_current.Value);
            }
            return (null);
        }

        /// <summary>
        /// Example: with ten items and the cursor on the fifth, items ten down to six are removed
        /// and their files deleted, the fifth's bitmap is released, and the new item becomes the
        /// sixth item and the current one.
        /// </summary>
        public void AddItem(BmpSourceInfo item)
        {
            if (_current != null)
            {
                while (this.Last != _current)
                {
                    RemoveItem(this.Last);
                }
                _current.Value.BmpSource = null;
            }
            _current = base.AddLast(item);

            // The new node is both last and current, so removing First here never removes the
            // cursor.
            if (this.Count > CacheSize)
            {
                RemoveItem(this.First);
            }

            GC.Collect();
        }

        /// <summary>
        /// The node must belong to this list; LinkedList.Remove throws InvalidOperationException
        /// for a node from another list. A null Value skips the cleanup, but the node is still
        /// removed.
        /// </summary>
        public void RemoveItem(LinkedListNode<BmpSourceInfo> node)
        {
            BmpSourceInfo item = node.Value;
            if (item != null)
            {
                //free memory bitmap source assigned with this node
                item.BmpSource = null;

                // Files of items marked original stay on disk; only the files of other items are
                // deleted.
                if (item.IsOriginal == false)
                {
                    //remove the temp file related to the bitmap source
                    try
                    {
                        File.Delete(item.FileName);
                    }
                    catch (Exception exp)
                    {
                        // A failed delete is reported in a message box, and the node is still
                        // removed afterwards.
                        StyleMessageBox.Show(exp.Message, StringFinder.StrDict["strPhotoPower_ProductName"], MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }

            this.Remove(node);
        }

        /// <summary>
        /// Goes through RemoveItem so every node's bitmap is released and its non-original file
        /// deleted, then resets the cursor.
        /// </summary>
        public void ClearAll()
        {
            while (this.First != null)
            {
                this.RemoveItem(this.First);
            }
            this.Clear();
            _current = null;
        }

        #region Constructor and Destructor

        public BmpSourceCache()
        {
            _current = this.First;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;
        /// <summary>
        /// The disposed flag makes repeated Dispose calls clear nothing further.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                ClearAll();
                disposed = true;
            }
        }

        ~BmpSourceCache()
        {
            Dispose(false);
        }
        #endregion

    }
}
