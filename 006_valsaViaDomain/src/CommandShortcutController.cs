/*
 * Keeps a list of default command shortcuts and rebuilds the shared ShortcutSettings from it.
 * SetDefaultShortcuts copies the given definitions into its own list and then calls
 * UpdateShortcutSettingsWithDefaultValue. That method clears the settings and adds one entry for
 * each default command. Where the settings already held a key for that command name, the stored
 * key is kept. The settings object comes in through the constructor and is changed in place, so
 * every holder of it sees the rebuild. Both getters return new objects filled by CopyFrom rather
 * than the stored instances.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
	/// <summary>
	/// using for shortcut update
	/// </summary>
	internal class CommandShortcutController
	{
		public CommandShortcutController(ShortcutSettings settings)
		{
			_vShortcutsDefault = new List<CommandShortcutDef>();
			_shortcutSettings = settings;			
		}
		
		/// <summary>
		/// save shortcut default value
		/// </summary>
		/// <param name="vShortcuts"></param>
		public void SetDefaultShortcuts(List<CommandShortcutDef> vShortcuts)
		{
			// Clearing runs before the null check, so null empties the defaults and returns
			// without touching the settings.
			_vShortcutsDefault.Clear();			
			if (vShortcuts == null)			
				return;
			//clone			
			foreach (CommandShortcutDef shortcutDef in vShortcuts)			
			{
				CommandShortcutDef shortcutDef1 = new CommandShortcutDef();
				shortcutDef1.CopyFrom(shortcutDef);
				_vShortcutsDefault.Add(shortcutDef1);
			}
			//update settings with default value
			UpdateShortcutSettingsWithDefaultValue();
		}

		/// <summary>
		/// get default shortcuts
		/// </summary>
		/// <returns></returns>
		public List<CommandShortcutDef> GetDefaultShortcuts()
		{
			List<CommandShortcutDef> list = new List<CommandShortcutDef>();
			foreach (CommandShortcutDef shortcutDef in _vShortcutsDefault)
			{
				CommandShortcutDef shortcutDef1 = new CommandShortcutDef();
				shortcutDef1.CopyFrom(shortcutDef);
				list.Add(shortcutDef1);
			}
			return list;
		}

		/// <summary>
		/// get shortcuts
		/// </summary>
		/// <returns></returns>
		public List<CommandShortcutDef> GetShortcuts()
		{
			List<CommandShortcutDef> list = new List<CommandShortcutDef>();
			foreach (CommandShortcutDef shortcutDef in _shortcutSettings)			
			{
				CommandShortcutDef shortcutDef1 = new CommandShortcutDef();
				shortcutDef1.CopyFrom(shortcutDef);
				list.Add(shortcutDef1);
			}
			return list;
		}

		/// <summary>
		/// update settings with default value
		/// </summary>
		public void UpdateShortcutSettingsWithDefaultValue()
		{
			//save settings
			ShortcutSettings settingsBackup = new ShortcutSettings();
			// The backup is needed because the Clear below would otherwise lose the keys chosen
			// for each command.
			settingsBackup.CopyFrom(_shortcutSettings);
			//update
			_shortcutSettings.Clear();
			// Example: if "Save" has a custom key and is also a default, its custom key survives.
			// Commands missing from the defaults are dropped.
			foreach (CommandShortcutDef def in _vShortcutsDefault)			
			{
				Keys key = def.ShortcutKey;
				if (settingsBackup.ContainsShortcut(def.CommandName))				
				{
					key = settingsBackup.GetShortcutKey(def.CommandName);					
				}
				_shortcutSettings.AddItem(def.CommandName, def.CommandText, key);
			}			
		}

		private List<CommandShortcutDef> _vShortcutsDefault;
		private ShortcutSettings _shortcutSettings;
	}
}
