/*
 * ItemValue pairs an integer key with one string that serves as both display text and value.
 * ComboDropList wraps a ComboBox, fills it with ItemValues and selects entries by key or by
 * string. Init must run first: until it receives a non-null box, every member does nothing or
 * returns -1 or an empty string. Populate clears and refills the box inside BeginUpdate/EndUpdate.
 * Both CurrentItem setters scan Items linearly, then select the first match or clear the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace valsaVia.Utility
{
       public class ItemValue
        {
            int m_key;
            string m_value;
            public ItemValue(int key, string value)
            {
                m_key = key;
                m_value = value;
            }
            /// <summary>
            /// DisplayMember and Value read and write the same field, so changing one also changes
            /// the other and the ToString result.
            /// </summary>
            public string DisplayMember
            {
                get { return m_value; }
                set { m_value = value; }
            }
            /// <summary>
            /// 关联字段
            /// </summary>
            public string Value
            {
                get { return m_value; }
                set { m_value = value; }
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Key
            {
                get { return m_key; }
                set { m_key = value; }
            }
            public override string ToString()
            {
                return m_value;
            }
        }


        public class ComboDropList
        {
            protected ComboBox m_comboBox;

            public ComboDropList() { }
            public virtual void Init(ComboBox comboBox)
            {
                m_comboBox = comboBox;
                if (m_comboBox != null)
               {
                    // DropDownList style blocks free text entry, so the selection is always an
                    // added item or none.
                    m_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                }
            }
            /// <summary>
            /// 清除
            /// </summary>
            public virtual void Clear()
            {
                if (m_comboBox == null)
                    return;
               
                m_comboBox.Items.Clear();
            }
            /// <summary>
            /// 添加项
            /// </summary>
            public virtual void AddItem(int key, string value)
            {            
                if(m_comboBox == null)
                    return; 
                
                // A null text becomes empty, so the string lookup in CurrentItemString does not
                // meet a null Value from this path.
                if (value == null)
                    value = "";

                ItemValue item = new ItemValue(key, value);
                m_comboBox.Items.Add(item);           
            }

            public virtual void AddItem(ItemValue item)
            {
                if (m_comboBox == null)
                    return;

                // Unlike the other overload, this one changes the caller's object, and a null item
                // throws NullReferenceException here.
                if (item.Value == null)
                    item.Value = "";

                m_comboBox.Items.Add(item);
            }

            /// <summary>
            /// 填充项
            /// </summary>
            public virtual void Populate(List<ItemValue> items)
            {
                if(m_comboBox == null)
                    return;

                m_comboBox.BeginUpdate();
                Clear();
                // items must not be null. Each entry goes through AddItem(ItemValue), so the same
                // empty-for-null rule applies.
                int count= items.Count;
                for (int i = 0; i < count; i++)
                {
                    AddItem(items[i]);
                }
                m_comboBox.EndUpdate();
            }
            /// <summary>
            /// 获得选择项值
            /// </summary>
            public virtual int CurrentItemInt
            {
                get
                {
                    if (m_comboBox == null)
                        return -1;
                    // Both "no selection" and "a non-ItemValue entry" give null here and are
                    // reported as -1, the same as a genuine key of -1.
                    ItemValue selected = m_comboBox.SelectedItem as ItemValue;
                    if (selected != null)
                    {
                        return selected.Key;
                    }
                    return -1;
                }
                set
                {
                    if (m_comboBox == null)
                        return;                    

                    int count = m_comboBox.Items.Count;

                    int i;
                    for (i = 0; i < count; i++)
                    {
                        ItemValue iv = m_comboBox.Items[i] as ItemValue;
                        if (iv != null && iv.Key == value)
                        {
                            break;
                        }
                    }
                    // The loop exit index tells found from not found. With keys 5, 7, 9, value 7
                    // stops at i=1 and selects index 1. Value 8 runs to i=3, which equals count,
                    // and clears the selection.
                    if (i < count)
                    {
                        m_comboBox.SelectedIndex = i;
                    }
                    else
                    {
                        m_comboBox.SelectedIndex = -1;
                    }

                }
            }
            public virtual string CurrentItemString  
            {
                get {
                    if(m_comboBox == null)
                        return "";

                    ItemValue selected = m_comboBox.SelectedItem as ItemValue;
                    if (selected != null)
                    {
                        return selected.Value;
                    }
                    return "";
                }
                set {
                    if(m_comboBox == null)
                        return;

                    int count = m_comboBox.Items.Count;

                    int i;
                    for (i = 0; i < count; i++)
                    {
                        ItemValue iv = m_comboBox.Items[i] as ItemValue;
                        // String.CompareTo uses current-culture rules, so this match is
                        // culture-based rather than ordinal, and the first matching entry wins.
                        if (iv != null && iv.Value.CompareTo(value) == 0)
                        {
                            break;
                        }
                    }
                    if (i < count)
                    {
                        m_comboBox.SelectedIndex = i;
                    }
                    else
                    {
                        m_comboBox.SelectedIndex = -1;
                    }

                }
            }
        }
}
