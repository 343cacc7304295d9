// Stand-in for Telerik's Silverlight controls (Telerik.Windows.Controls): only the tree view and
// the hierarchical template that Page.xaml uses.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Its content makes an item's header; ItemsSource names the data item's children, shown with
    /// ItemTemplate.
    /// </summary>
    public class HierarchicalDataTemplate : DataTemplate
    {
        public Binding ItemsSource { get; set; }

        public DataTemplate ItemTemplate { get; set; }
    }

    /// <summary>
    /// Makes one item per object of ItemsSource, and makes them again when that collection reports
    /// a change; a collection that reports none keeps the items it had when it was bound.
    /// </summary>
    public class RadTreeView
    {
        IEnumerable itemsSource;
        DataTemplate itemTemplate;

        public List<RadTreeViewItem> Items { get; } = new List<RadTreeViewItem>();

        public IEnumerable ItemsSource
        {
            get
            {
                return itemsSource;
            }
            set
            {
                if (itemsSource is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)itemsSource).CollectionChanged -= OnItemsSourceChanged;
                }
                itemsSource = value;
                if (itemsSource is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)itemsSource).CollectionChanged += OnItemsSourceChanged;
                }
                MakeItems();
            }
        }

        public DataTemplate ItemTemplate
        {
            get
            {
                return itemTemplate;
            }
            set
            {
                itemTemplate = value;
                MakeItems();
            }
        }

        void OnItemsSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            MakeItems();
        }

        void MakeItems()
        {
            Items.Clear();
            if (itemsSource == null)
            {
                return;
            }
            foreach (object data in itemsSource)
            {
                RadTreeViewItem item = new RadTreeViewItem();
                item.Header = itemTemplate == null ? data : itemTemplate.LoadContent(data);
                HierarchicalDataTemplate hierarchical = itemTemplate as HierarchicalDataTemplate;
                if (hierarchical != null && hierarchical.ItemsSource != null)
                {
                    item.ItemTemplate = hierarchical.ItemTemplate;
                    item.ItemsSource = (IEnumerable)data.GetType().GetProperty(hierarchical.ItemsSource.Path).GetValue(data);
                }
                Items.Add(item);
            }
        }
    }

    /// <summary>
    /// An item holds its children as the tree holds its top level.
    /// </summary>
    public class RadTreeViewItem : RadTreeView
    {
        public object Header { get; set; }
    }
}
