// Stand-in for the Kender.uGUI combo box: it keeps its items and the selected index. Setting the
// index (or SelectItem) calls OnSelectionChanged; a player's click on an item (OnItemClicked)
// calls the item's OnSelect, then selects it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Kender.uGUI
{
    public class ComboBoxItem
    {
        public string Caption { get; set; }
        public event Action OnSelect;

        public ComboBoxItem(string caption)
        {
            Caption = caption;
        }

        internal void select()
        {
            OnSelect?.Invoke();
        }
    }

    public class ComboBox : MonoBehaviour
    {
        readonly List<ComboBoxItem> m_akItems = new List<ComboBoxItem>();
        int m_nSelectedIndex = -1;

        public Action<int> OnSelectionChanged;
        public bool Interactable { get; set; } = true;

        public ComboBoxItem[] Items
        {
            get { return m_akItems.ToArray(); }
        }

        public int SelectedIndex
        {
            get { return m_nSelectedIndex; }
            set
            {
                if (m_nSelectedIndex == value)
                    return;
                m_nSelectedIndex = value;
                OnSelectionChanged?.Invoke(value);
            }
        }

        public void AddItems(params object[] list)
        {
            foreach (object kItem in list)
                m_akItems.Add(kItem as ComboBoxItem ?? new ComboBoxItem(kItem.ToString()));
        }

        public void ClearItems()
        {
            m_akItems.Clear();
            m_nSelectedIndex = -1;
        }

        public void SelectItem(int index)
        {
            SelectedIndex = index;
        }

        /// <summary>Closes the item list (the stand-in shows none).</summary>
        public void HideItems()
        {
        }

        /// <summary>The player clicks item index of the open list.</summary>
        public void OnItemClicked(int index)
        {
            if (!Interactable)
                return;
            m_akItems[index].select();
            SelectedIndex = index;
            HideItems();
        }
    }
}
