/*
 * Checks whether a Keys combination is accepted as a menu shortcut, and fills in the shortcut text
 * a menu item displays. One lazily created instance owns a hidden ToolStripMenuItem that serves
 * only as a probe: GetInstance hands the instance out, and Dispose releases the probe item.
 */
using System;
using System.Windows.Forms;

namespace valsaVia.Utility
{
//快捷键的显示问题，在valsaVia中将winform中无法识别的快捷键也加入菜单用于演示，需要用
//下面的方法对不能显示的快捷键进行手工处理，否则菜单不能显示
public class ShortcutHelper : IDisposable
{

    static object s_syncObject = new object();

    private ToolStripMenuItem _menuItem = null;
    private bool _disposed = false;

    private static ShortcutHelper _instance;

    public static ShortcutHelper GetInstance()
    {
        // The lock ensures that concurrent first calls create only one instance.
        lock (s_syncObject)
        {
            //建立实例
            if (_instance == null)
            {
                _instance = new ShortcutHelper();
            }
        }

        return _instance;
    }

    private ShortcutHelper()
    {
        _menuItem = new ToolStripMenuItem();
    }

    ~ShortcutHelper()
    {
        Dispose(false);
    }

    /// <summary>
    /// Only an explicit Dispose call releases the probe item; the finalizer path just marks the
    /// object disposed.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (_disposed)
        {
            return;
        }

        // Cleanup
        if (disposing && _menuItem != null)
        {
            _menuItem.Dispose();
            _menuItem = null;
        }

        _disposed = true;
    }


    /// <summary>
    /// The ShortcutKeys setter throws for combinations WinForms will not accept as shortcuts, so
    /// any exception is reported as false and a successful assignment as true.
    /// </summary>
    public bool IsShortcutKeyValid(Keys key)
    {
        bool result = false; ;

        try
        {
            _menuItem.ShortcutKeys = key;
            result = true;
        }
        catch
        {
        }
        return result;
    }

    /// <summary>
    /// Reads a shortcut written as text, e.g. "Ctrl+Shift+S"; see ShortcutKeyHelper.ParseShortcutKey.
    /// </summary>
    public Keys ParseShortcutKey(string strText)
    {
        return ShortcutKeyHelper.ParseShortcutKey(strText);
    }

    /// <summary>
    /// A null item is ignored; otherwise text built from the item's current ShortcutKeys replaces
    /// its ShortcutKeyDisplayString.
    /// </summary>
    public void SetMenuItemShortcutString(ToolStripMenuItem menuItem)
    {
        if (menuItem == null)
        {
            return;
        }
        string keyStr = ShortcutKeyHelper.GetShortcutKeyString(menuItem.ShortcutKeys);
        menuItem.ShortcutKeyDisplayString = keyStr;

    }

    #region IDisposable 成员

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
}
