// A stand-in for the grid library that the program is written against, which no registry serves.
// It holds only the members that the program calls, each doing its work on WPF's own ListBox.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

using Telerik.Windows.Controls.GridView;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class RadGridView : ListBox
    {
        /// <summary>
        /// Read only once, in OnInitialized, so descriptors added afterwards never group the items,
        /// whereas Telerik's grid regroups whenever its GroupDescriptors change.
        /// </summary>
        private readonly Collection<GroupDescriptor> groupDescriptors = new Collection<GroupDescriptor>();

        /// <summary>
        /// Stored but never read in this stub: selection always works by whole ListBox item, while
        /// in Telerik this setting decides between row and cell selection.
        /// </summary>
        public GridViewSelectionUnit SelectionUnit { get; set; }

        public Collection<GroupDescriptor> GroupDescriptors
        {
            get { return this.groupDescriptors; }
        }

        public DataTemplate GroupHeaderTemplate { get; set; }

        public event EventHandler RowActivated;

        public void Select(IEnumerable items)
        {
            foreach (var item in items)
            {
                if (!this.SelectedItems.Contains(item))
                {
                    this.SelectedItems.Add(item);
                }
            }
        }

        public void Unselect(IEnumerable items)
        {
            foreach (var item in items)
            {
                this.SelectedItems.Remove(item);
            }
        }

        internal void OnRowActivated()
        {
            var handler = this.RowActivated;

            if (handler != null)
            {
                // Raised only from a row's double-click and with empty arguments, whereas Telerik
                // passes event arguments that carry the activated row.
                handler(this, EventArgs.Empty);
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            foreach (var descriptor in this.GroupDescriptors)
            {
                this.Items.GroupDescriptions.Add(new PropertyGroupDescription(descriptor.Member));
            }

            // A group's header is a ContentControl that shows GroupHeaderTemplate over a GroupViewModel
            // of the header's data context, its CollectionViewGroup.
            var header = new FrameworkElementFactory(typeof(ContentControl));
            header.SetValue(ContentControl.ContentTemplateProperty, this.GroupHeaderTemplate);
            header.SetBinding(ContentControl.ContentProperty, new Binding { Converter = new GroupViewModelConverter() });
            this.GroupStyle.Add(new GroupStyle { HeaderTemplate = new DataTemplate { VisualTree = header } });
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new GridViewRow();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is GridViewRow;
        }

        private class GroupViewModelConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var group = value as CollectionViewGroup;

                return group != null ? new GroupViewModel(group) : null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }

    public class GroupDescriptor
    {
        public string Member { get; set; }
    }

    public abstract class ViewModelBase
    {
    }

    public static class ParentOfTypeExtensions
    {
        /// <summary>
        /// Walks up the visual tree and returns the nearest ancestor of type T, or null.
        /// </summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent(element);

            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as T;
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public enum GridViewSelectionUnit
    {
        FullRow
    }

    public class GridViewRow : ListBoxItem
    {
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            var grid = this.ParentOfType<RadGridView>();

            if (grid != null)
            {
                grid.OnRowActivated();
            }
        }
    }

    public class GroupViewModel
    {
        public GroupViewModel(CollectionViewGroup group)
        {
            this.Group = group;
        }

        public CollectionViewGroup Group { get; private set; }

        public object Header
        {
            get { return this.Group.Name; }
        }
    }
}
