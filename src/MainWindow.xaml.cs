/*
 * The main window fills its data context with 1,000 generated rows for its XAML bindings; each row
 * holds its index, a text label built from that index, and the index modulo 3.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls.GridView;
using System.Collections.ObjectModel;


using Telerik.Windows.Controls;


namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            // Each row is an anonymous type, so the collection is typed dynamic. For example, i =
            // 4 gives Property1 4, Property2 "Property24" and Property3 1.
            this.DataContext = new ObservableCollection<dynamic>(
                    Enumerable
                     .Range(0, 1000)
                     .Select(i => new { Property1 = i, Property2 = string.Format("Property2{0}", i), Property3 = i % 3 })
               );

        }


    }

}
