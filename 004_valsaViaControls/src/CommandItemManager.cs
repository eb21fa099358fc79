/*
 * Holds a first-in, first-out queue of commands paired with a string parameter. Producers enqueue
 * with AddCommandItem, and consumers take one item at a time with GetCommandItem, which returns
 * null when the queue is empty. Adding, taking, clearing and copying all lock on the class's Type
 * object, so every instance shares one lock. GetCommands copies the queued items without removing
 * them.
 */
using System.Collections.Generic;
using System.Collections;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    //符合生产者和消费者模式
	public class CommandItemManager
	{
        public CommandItemManager()
        {
            _vItems = new Queue<AppCommandItem>();
        }

        public bool HasItems
        {
            get
            {
                return _vItems.Count > 0;
            }
        }

        public void AddCommandItem(AppCommand cmd, string param)
        {
            lock (typeof(CommandItemManager))
            {
                AppCommandItem item = new AppCommandItem( cmd, param);
                _vItems.Enqueue(item);
            }
        }

        public AppCommandItem GetCommandItem()
        {
            AppCommandItem cmd = null;
            lock (typeof(CommandItemManager))
            {
                // Checking and dequeuing under the same lock means another consumer cannot empty
                // the queue in between; Queue.Dequeue throws on an empty queue.
                if (HasItems)
                {
                    cmd = _vItems.Dequeue();
                }
            }
            return cmd;
        }

        public void Clear()
        {
            lock (typeof(CommandItemManager))
            {
                _vItems.Clear();                
            }
        }
        //供命令回放器使用
        public List<AppCommandItem> GetCommands()
        {
            // The result is a new list in queue order and is empty when nothing is queued. Later
            // changes to the queue do not alter it.
            List<AppCommandItem> listItem = new List<AppCommandItem>();

            lock (typeof(CommandItemManager))
            {
                if (HasItems)
                {
                    foreach (AppCommandItem commItem  in _vItems)
                    {
                        listItem.Add(commItem);
                    }
                }
            }
            return listItem;
        }
        private Queue<AppCommandItem> _vItems;		
	}
}
