/*
 * Stores command shortcut definitions in two collections that are filled together: a list that
 * keeps every added entry in order, duplicates included, and a dictionary that maps each name to
 * its most recently added entry. Name lookups and key changes go through the dictionary.
 * Enumeration, Count, the indexer and SetShortcutText use the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
	/// <summary>
	/// 快捷方式设置
	/// </summary>
	public class ShortcutSettings : IEnumerable<CommandShortcutDef>
    {
        public ShortcutSettings()
        {
            _vItems = new Dictionary<string, CommandShortcutDef>();
            _vCommands = new List<CommandShortcutDef>();
        }
        /// <summary>
        /// A repeated name replaces the earlier entry here but not in the list.
        /// </summary>
        private Dictionary<string, CommandShortcutDef> _vItems;
        private List<CommandShortcutDef> _vCommands;


        public void AddItem(string name, string shortcut)
        {
            // ShortcutHelper turns the shortcut text into a Keys value before the entry is built.
            Keys keyShortcut = ShortcutHelper.GetInstance().ParseShortcutKey(shortcut);
            CommandShortcutDef newItem = new CommandShortcutDef(name, keyShortcut);
            // Adding the same name twice leaves two list entries. For example, adding "Save" twice
            // makes Count 2, while GetShortcutKey("Save") returns the second key.
            _vCommands.Add(newItem);
            if (_vItems.ContainsKey(name))
            {
                _vItems[name] = newItem;
            }
            else
            {
                _vItems.Add(name, newItem);
            }
        }
		/// <summary>
		/// 添加一项命令快捷方式
		/// </summary>
		/// <param name="name"></param>
		/// <param name="displayText"></param>
		/// <param name="keysShortcut"></param>
        public void AddItem(string name,string displayText, Keys keysShortcut)
        {
            CommandShortcutDef newItem = new CommandShortcutDef(name,displayText, keysShortcut);
            _vCommands.Add(newItem);
            if (_vItems.ContainsKey(name))
            {
                _vItems[name]= newItem;
            }
            else
            {
                _vItems.Add(name, newItem);
            }

        }
        public Keys GetShortcutKey(string name)
        {
            // Unknown names give Keys.None.
            Keys keyResult = Keys.None;
            if (_vItems.ContainsKey(name))
            {
                keyResult = _vItems[name].ShortcutKey;
            }
            return keyResult;
        }

        public void SetShortcutKey(string name,Keys key)
        {
            if (_vItems.ContainsKey(name))
            {
                // Only the latest entry for the name changes, because that object is shared with
                // the list; earlier duplicates keep their old key. Unknown names are ignored.
                _vItems[name].ShortcutKey = key;
            }

        }

		/// <summary>
		/// 清除所有数据
		/// </summary>
        public void Clear()
        {
            _vItems.Clear();
			_vCommands.Clear();
        }
		/// <summary>
		/// 是否包含命名快捷方式
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
        public bool ContainsShortcut(string name)
        {
            return _vItems.ContainsKey(name);
        }

		public void SetShortcutText(string name, string commandText)
		{
			// Unlike SetShortcutKey, this gives the new text to every list entry whose name
			// matches exactly, with case counting.
			foreach (CommandShortcutDef  m in _vCommands)
			{
				if (m.CommandName.Equals(name))
				{
					m.CommandText = commandText;
				}
			}
		}
        public void CopyFrom(ShortcutSettings data)
        {
            if (data == null)
            {
                return;
            }
            // Existing entries are discarded first. Each source entry is then re-added as a new
            // definition, in source order and with duplicates included.
            this.Clear();
			foreach (CommandShortcutDef m in data)
            {
				this.AddItem(m.CommandName, m.CommandText, m.ShortcutKey);
            }
        }

        #region IEnumerable 成员

        public IEnumerator<CommandShortcutDef> GetEnumerator()
        {
            foreach (CommandShortcutDef item in _vCommands)
            {
                yield return item;
            }
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
		/// <summary>
		/// 长度
		/// </summary>
        public int Count
        {
            get
            {
                return _vCommands.Count;
            }
        }

		/// <summary>
		/// 取指定快捷方式
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
        public CommandShortcutDef this[int index] 
        {
            get
            {
                // This indexes the list, so an out-of-range index throws
                // ArgumentOutOfRangeException.
                return _vCommands[index];
            }
        
        }
    }
}
