/*
 * Edits a shortcut key as three modifier checkboxes plus a drop-down of normal keys, all held in a
 * private KeyData. SetData fills that KeyData and pushes it to the controls; user edits flow back
 * through CollectDataFromUI and raise DataChanged, while filling from code raises nothing. The
 * _changedByCode flag is what keeps those two paths apart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls;

public class ShortcutKeysEditor : UserControl
{
    private KeyData _data;

    /// <summary>
    /// True while UpdateUI writes to the controls, so the CheckedChanged and SelectedIndexChanged
    /// handlers it triggers do not read the controls back.
    /// </summary>
    private bool _changedByCode;

    private ComboDropList _comboDroplistKey;

    private List<KeyText> _vKeyTexts;

    private IContainer components;

    private CheckBox chboxControl;

    private CheckBox chboxShift;

    private CheckBox chboxAlt;

    private Label lblKeys;

    private ComboBox cboxKeys;

    private Button btnClear;

    private Label lblModifiers;

    public event EventHandler DataChanged;

    public ShortcutKeysEditor()
    {
        InitializeComponent();
        InitMembers();
    }

    private void InitMembers()
    {
        _data = new KeyData();
        _changedByCode = false;
        _vKeyTexts = ShortcutKeyHelper.GetSupportedKeys();
        _comboDroplistKey = new ComboDropList();
        _comboDroplistKey.Init(cboxKeys);
        // Each entry's ID is its index in _vKeyTexts; the key is later read back by its text, not
        // its ID.
        int i = 0;
        for (int count = _vKeyTexts.Count; i < count; i++)
        {
            _comboDroplistKey.AddItem(i, _vKeyTexts[i].Text);
        }
    }

    public void SetData(Keys keys)
    {
        KeyData keyData = UtilKeyboard.FromKeyToData(keys);
        // The caller's object is not kept; its values go into the control's own KeyData through
        // CopyFrom.
        _data.CopyFrom(keyData);
        UpdateUI();
    }

    public void SetData(KeyData data)
    {
        _data.CopyFrom(data);
        UpdateUI();
    }

    public Keys GetKey()
    {
        return UtilKeyboard.FromDataToKey(_data);
    }

    public void GetData(KeyData data)
    {
        if (data != null)
        {
            data.CopyFrom(_data);
        }
    }

    private void UpdateUI()
    {
        // The old flag is restored afterwards instead of false, so a call made while suppression
        // is already on leaves it on. Without suppression, setting chboxControl would fire
        // OnControlStatusChanged, which would write the still-old Alt, Shift and key values into
        // _data before the next lines read them.
        bool changedByCode = _changedByCode;
        _changedByCode = true;
        try
        {
            chboxControl.Checked = _data.HasControlKey;
            chboxAlt.Checked = _data.HasAltKey;
            chboxShift.Checked = _data.HasShiftKey;
            string textForNormalKey = ShortcutKeyHelper.GetTextForNormalKey(_data.NormalKey);
            _comboDroplistKey.CurrentItemString = textForNormalKey;
        }
        finally
        {
            _changedByCode = changedByCode;
        }
    }

    private void CollectDataFromUI()
    {
        _data.HasControlKey = chboxControl.Checked;
        _data.HasAltKey = chboxAlt.Checked;
        _data.HasShiftKey = chboxShift.Checked;
        string currentItemString = _comboDroplistKey.CurrentItemString;
        _data.NormalKey = ShortcutKeyHelper.GetNormalKeysFromString(currentItemString);
    }

    private void FireEvent_DataChanged()
    {
        if (this.DataChanged != null)
        {
            this.DataChanged(this, new EventArgs());
        }
    }

    private void btnClear_Click(object sender, EventArgs e)
    {
        try
        {
            // The cleared state is shown with events suppressed, then DataChanged fires once.
            _data.Clear();
            UpdateUI();
            FireEvent_DataChanged();
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception);
        }
    }

    private void OnControlStatusChanged(object sender, EventArgs e)
    {
        try
        {
            if (!_changedByCode)
            {
                CollectDataFromUI();
                FireEvent_DataChanged();
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(valsaVia.Controls.ShortcutKeysEditor));
        chboxControl = new System.Windows.Forms.CheckBox();
        chboxShift = new System.Windows.Forms.CheckBox();
        chboxAlt = new System.Windows.Forms.CheckBox();
        lblKeys = new System.Windows.Forms.Label();
        cboxKeys = new System.Windows.Forms.ComboBox();
        btnClear = new System.Windows.Forms.Button();
        lblModifiers = new System.Windows.Forms.Label();
        SuspendLayout();
        componentResourceManager.ApplyResources(chboxControl, "chboxControl");
        chboxControl.Name = "chboxControl";
        chboxControl.UseVisualStyleBackColor = true;
        chboxControl.CheckedChanged += new System.EventHandler(OnControlStatusChanged);
        componentResourceManager.ApplyResources(chboxShift, "chboxShift");
        chboxShift.Name = "chboxShift";
        chboxShift.UseVisualStyleBackColor = true;
        chboxShift.CheckedChanged += new System.EventHandler(OnControlStatusChanged);
        componentResourceManager.ApplyResources(chboxAlt, "chboxAlt");
        chboxAlt.Name = "chboxAlt";
        chboxAlt.UseVisualStyleBackColor = true;
        chboxAlt.CheckedChanged += new System.EventHandler(OnControlStatusChanged);
        componentResourceManager.ApplyResources(lblKeys, "lblKeys");
        lblKeys.Name = "lblKeys";
        cboxKeys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cboxKeys.FormattingEnabled = true;
        componentResourceManager.ApplyResources(cboxKeys, "cboxKeys");
        cboxKeys.Name = "cboxKeys";
        cboxKeys.SelectedIndexChanged += new System.EventHandler(OnControlStatusChanged);
        componentResourceManager.ApplyResources(btnClear, "btnClear");
        btnClear.Name = "btnClear";
        btnClear.UseVisualStyleBackColor = true;
        btnClear.Click += new System.EventHandler(btnClear_Click);
        componentResourceManager.ApplyResources(lblModifiers, "lblModifiers");
        lblModifiers.Name = "lblModifiers";
        componentResourceManager.ApplyResources(this, "$this");
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.Controls.Add(lblModifiers);
        base.Controls.Add(btnClear);
        base.Controls.Add(cboxKeys);
        base.Controls.Add(lblKeys);
        base.Controls.Add(chboxAlt);
        base.Controls.Add(chboxShift);
        base.Controls.Add(chboxControl);
        base.Name = "ShortcutKeysEditor";
        ResumeLayout(false);
        PerformLayout();
    }
}
