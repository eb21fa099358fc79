/*
 * Polls a Windows Forms drop-down menu while it is open to find which of its items is selected,
 * and raises SelectedMenuItemChanged whenever that changes. Init copies the menu's items into a
 * tracked list and hooks the menu's Opened and Closed events. Opening clears the current item and
 * starts a fresh 100 ms timer, and each tick scans the tracked list. Closing stops and disposes
 * the timer and clears the current item again. Callers can replace the tracked list at any time
 * through the UpdateMenuItems overloads, and read the result through CurrentItem or through its
 * position in that list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public class SelectedMenuItemMonitor
    {
        public event EventHandler SelectedMenuItemChanged;

        private Timer _timer;
        private List<ToolStripItem> _items;
        private ToolStripItem _currentItem;

        public SelectedMenuItemMonitor()
        {
            _items = new List<ToolStripItem>();
        }

        /// <summary>
        /// A null menu is ignored, so nothing is tracked or hooked.
        /// </summary>
        public void Init(ToolStripDropDown menu)
        {
            if (menu != null)
            {
                UpdateMenuItems(menu);
                menu.Opened += OnMenuOpened;
                menu.Closed += OnMenuClosed;
            }
        }

        private void OnMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            try
            {
                ReleaseTimer();
                _currentItem = null;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void OnMenuOpened(object sender, EventArgs e)
        {
            try
            {
                // Clearing before the timer starts means the first tick that finds a selected item
                // always raises the event.
                _currentItem = null;
                SetupTimer();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// Takes the first selected item in list order and skips null entries. If no item is
        /// selected, tempItem stays null, so moving off every item also fires the event once.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            try
            {
                ToolStripItem tempItem = null;
                foreach (ToolStripItem item in _items)
                {
                    if (item != null)
                    {
                        if (item.Selected)
                        {
                            tempItem = item;
                            break;
                        }
                    }
                }
                // The comparison is by reference, so the event fires only on an actual change and
                // not on every tick.
                if (tempItem != _currentItem)
                {
                    _currentItem = tempItem;
                    FireEvent_SelectedItemChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        public void UpdateMenuItems(ToolStripDropDown menu)
        {
            _items.Clear();
            foreach (ToolStripItem item in menu.Items)
            {
                _items.Add(item);
            }
        }

        public void UpdateMenuItems(List<ToolStripMenuItem> items)
        {
            _items.Clear();
            if (items != null)
            {
                foreach (ToolStripMenuItem item in items)
                {
                    _items.Add(item);
                }
            }
        }

        public void UpdateMenuItems(ToolStripItemCollection items)
        {
            _items.Clear();
            if (items != null)
            {
                foreach (ToolStripItem item in items)
                {
                    _items.Add(item);
                }
            }
        }

        private void FireEvent_SelectedItemChanged()
        {
            if (SelectedMenuItemChanged != null)
            {
                SelectedMenuItemChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns -1 when nothing is selected or the current item is no longer in the tracked
        /// list. For example, with items A, B, C and B selected, it returns 1.
        /// </summary>
        public int SelecteMenuItemIndex
        {
            get
            {
                int ret = -1;
                if (_currentItem != null)
                {
                    int index = 0;
                    foreach (ToolStripItem item in _items)
                    {
                        if (item == _currentItem)
                        {
                            ret = index;
                            break;
                        } 
                        index++;
                    }
                }
                return ret;
            }
        }

        public ToolStripItem CurrentItem
        {
            get { return _currentItem; }
        }


        /// <summary>
        /// Releasing first keeps a repeated open from leaving two timers ticking. This is the
        /// Windows Forms timer, so Tick runs on the UI thread.
        /// </summary>
        private void SetupTimer()
        {
            ReleaseTimer();
            _timer = new Timer();
            _timer.Interval = 100;
            _timer.Tick += OnTimerTick;
            _timer.Start();
        }

        /// <summary>
        /// Setting the field to null turns later calls into no-ops.
        /// </summary>
        private void ReleaseTimer()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
        }
    }
}
