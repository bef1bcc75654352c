/*
 * An attached IsEnabled property ties a check box inside a RadGridView group to that group's rows.
 * When the property becomes true, the check box waits until it has loaded and then builds a
 * MyBehavior. That instance finds the grid through the visual tree and the group through the check
 * box's data context. Checking the box then selects every item in the group, and unchecking it
 * unselects them.
 */
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;

namespace WpfApplication1
{
    public class MyBehavior: ViewModelBase
    {

        /// <summary>
        /// Only a callback is passed to the metadata, so the default value is false.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached(
                                                                   "IsEnabled", typeof(bool), typeof(MyBehavior),
                                                                   new PropertyMetadata(OnIsEnabledPropertyChanged));

        public static void SetIsEnabled(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(IsEnabledProperty, value);
        }

        public static bool GetIsEnabled(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(IsEnabledProperty);
        }

        public static void OnIsEnabledPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var checkBox = dependencyObject as CheckBox;

            if (checkBox != null && (bool)e.NewValue)
            {
                // Only a change to true creates an instance, and its handlers act while the property stays true.
                // It waits for the check box to load: a template sets the property before the box joins
                // the grid's tree and takes its group as data context.
                checkBox.Loaded += (s, args) => new MyBehavior(checkBox);
            }
        }

        public MyBehavior(CheckBox checkBox)
        {
            // If the data context is not a group view model, or no RadGridView encloses the check
            // box, no handlers are attached.
            var group = checkBox.DataContext as GroupViewModel;
            var grid = checkBox.ParentOfType<RadGridView>();

            if (grid != null && group != null)
            {
                // Extended mode with full-row units lets the grid hold all of a group's rows as
                // selected at once.
                grid.SelectionMode = System.Windows.Controls.SelectionMode.Extended;
                grid.SelectionUnit = GridViewSelectionUnit.FullRow;

                checkBox.Checked += (s, e) =>
                {
                    // The property is read again on each click, so setting it back to false
                    // disables these handlers without detaching them.
                    if (GetIsEnabled(checkBox))
                    {
                        // The whole Items collection of the group goes to the grid in one call.
                        grid.Select(group.Group.Items);
                    }
                };

                checkBox.Unchecked += (s, e) =>
                {
                    if (GetIsEnabled(checkBox))
                    {
                        grid.Unselect(group.Group.Items);
                    }
                };

                grid.RowActivated += (s,e) => 
                {
                };
            }
        }

      
    }
}
