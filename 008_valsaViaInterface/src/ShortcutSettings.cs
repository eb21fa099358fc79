/*
 * Stores command shortcuts twice. A list keeps every added entry in insertion order and backs
 * Count, the indexer and enumeration, while a dictionary keyed by command name serves lookups.
 * Both hold the same CommandShortcutDef objects, so a key changed through SetShortcutKey also
 * shows up in enumeration. Adding a name again appends a second list entry, but only the newest
 * stays in the dictionary, so Count includes duplicates and lookups see the last one added.
 * SetData and CopyFrom clear both structures and rebuild them from new definitions.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Collections;

namespace valsaVia.Interface
{
/// <summary>
///  快捷设置
/// </summary>
    public class ShortcutSettings : IEnumerable<CommandShortcutDef>
    {

        public ShortcutSettings()
        {
            this._vItems = new Dictionary<string, CommandShortcutDef>();
            this._vCommands = new List<CommandShortcutDef>();
        }

        private Dictionary <string, CommandShortcutDef> _vItems;

        private List<CommandShortcutDef> _vCommands;

        /// <summary>
        /// 添加默认命令
        /// </summary>
        /// <param name="name"></param>
        /// <param name="keys"></param>
        public void AddItem(string name, Keys keys)
        {
             CommandShortcutDef item=new CommandShortcutDef(name,keys);
            _vCommands.Add(item);
            // A repeated name overwrites the dictionary entry while the list keeps both. For
            // example, adding "Save" with Ctrl+S and then Ctrl+Shift+S leaves Count at 2 and
            // GetShortcutKey("Save") returning Ctrl+Shift+S.
            if (_vItems.ContainsKey(name))
                _vItems[name] = item;
            else
                _vItems.Add(name, item);

        }

        public void AddItem(string name,string displayText, Keys keysShortcut)
        {
            CommandShortcutDef item = new CommandShortcutDef(name,displayText, keysShortcut);
            _vCommands.Add(item);
            if (_vItems.ContainsKey(name))
                _vItems[name] = item;
            else
                _vItems.Add(name, item);
        }



        /// <summary>
        /// 根据命令获得快捷方式定义
        /// </summary>
        /// <param name="name">命令名称</param>
        /// <returns></returns>
        public Keys GetShortcutKey(string name)
        {
            // An unknown name yields Keys.None; a null name makes the dictionary throw
            // ArgumentNullException.
            Keys key=Keys.None;
            if (_vItems.ContainsKey(name))
            {
                key = _vItems[name].ShortcutKey;
            }
            return key;
        }



        /// <summary>
        /// 修改指定命令的快捷键值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="key"></param>
        public void SetShortcutKey(string name, Keys key)
        {
            if (_vItems.ContainsKey(name))
            {
                // Only the newest entry for a duplicated name changes, since older list entries
                // are not in the dictionary; an unknown name is ignored.
                _vItems[name].ShortcutKey = key;
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            _vItems.Clear();
            this._vCommands.Clear();
        }


        /// <summary>
        /// 包含指定的命令
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool ContainsShortcut(string name)
        {
            return _vItems.ContainsKey(name);
        }


        public void SetShortcutText(string name, string commandText)
        {
            // This walks the list rather than the dictionary, so every entry with this name,
            // duplicates included, gets the new text; the match is case-sensitive.
            foreach(CommandShortcutDef def in _vCommands)
            {
                if (def.CommandName.Equals(name))
                {
                    def.CommandText = commandText;
                }
            }
        }

        public void SetData(List<CommandShortcutDef> data)
        {
            if (data == null)
                return;
            this.Clear();
            // Each entry is rebuilt through AddItem, so this object holds new CommandShortcutDef
            // instances rather than those in the given list. A null list leaves the current
            // shortcuts in place.
            foreach (CommandShortcutDef def in data)
            {
                AddItem(def.CommandName, def.CommandText, def.ShortcutKey);
            }
        }

        public void CopyFrom(ShortcutSettings data)
        {
            if (data == null)
                return;
            this.Clear();
            foreach (CommandShortcutDef def in data)
            {
                AddItem(def.CommandName, def.CommandText, def.ShortcutKey);
            }
        }




        #region IEnumerable 成员
        /// <summary>
        ///  获得添加命令的数量
        /// </summary>
        public int Count
        {
            get { return _vCommands.Count; }
        }

        /// <summary>
        /// 获取指定下表处的快捷命令
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CommandShortcutDef this[int index]
        {
            get { return _vCommands[index]; }
        }


        public IEnumerator<CommandShortcutDef> GetEnumerator()
        {
            // Items come straight from the list, so calling AddItem, Clear or the rebuild methods
            // while enumerating makes List throw InvalidOperationException on the next step.
            foreach (CommandShortcutDef item in _vCommands)
            {
                yield return item;
            }
        }
        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
