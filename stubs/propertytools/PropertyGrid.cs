// Stand-in for the PropertyTools.Wpf package (not served here): PropertyGrid shows the public
// properties of SelectedObject as label/editor rows, honouring the DataAnnotations attributes.
using System;
using System.Collections;
using PropertyDescriptor = System.ComponentModel.PropertyDescriptor;
using TypeDescriptor = System.ComponentModel.TypeDescriptor;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using PropertyTools.DataAnnotations;

namespace PropertyTools.Wpf
{
    public class PropertyGrid : ContentControl
    {
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register(
            "SelectedObject", typeof(object), typeof(PropertyGrid), new PropertyMetadata(null, (d, e) => ((PropertyGrid)d).Build()));

        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        /// <summary>
        /// Unlike the PropertyTools grid, which groups properties into categories and picks editors
        /// by type (enums, colours, file paths and more), this builds one flat, uncategorised list
        /// using only a combo box, a check box or a text box, so an enum property, for example,
        /// appears as a plain text box.
        /// </summary>
        private void Build()
        {
            object target = SelectedObject;
            if (target == null) { Content = null; return; }
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(target)[property.Name];
                BrowsableAttribute browsable = (BrowsableAttribute)descriptor?.Attributes[typeof(BrowsableAttribute)];
                if (browsable != null && !browsable.Browsable) continue;
                if (property.GetIndexParameters().Length > 0) continue;
                ReadOnlyAttribute readOnly = (ReadOnlyAttribute)descriptor?.Attributes[typeof(ReadOnlyAttribute)];
                ItemsSourcePropertyAttribute source = (ItemsSourcePropertyAttribute)descriptor?.Attributes[typeof(ItemsSourcePropertyAttribute)];
                EditableAttribute editable = (EditableAttribute)descriptor?.Attributes[typeof(EditableAttribute)];
                DescriptionAttribute description = (DescriptionAttribute)descriptor?.Attributes[typeof(DescriptionAttribute)];

                int row = grid.RowDefinitions.Count;
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                TextBlock label = new TextBlock { Text = property.Name, Margin = new Thickness(2), ToolTip = description?.Description };
                Grid.SetRow(label, row);
                grid.Children.Add(label);

                bool canWrite = property.CanWrite && (readOnly == null || !readOnly.IsReadOnly);
                Binding binding = new Binding(property.Name) { Source = target, Mode = canWrite ? BindingMode.TwoWay : BindingMode.OneWay };
                FrameworkElement editor;
                if (source != null)
                {
                    ComboBox combo = new ComboBox { IsEditable = editable != null && editable.AllowEdit, IsEnabled = canWrite };
                    combo.ItemsSource = target.GetType().GetProperty(source.PropertyName)?.GetValue(target, null) as IEnumerable;
                    combo.SetBinding(combo.IsEditable ? ComboBox.TextProperty : ComboBox.SelectedItemProperty, binding);
                    editor = combo;
                }
                else if (property.PropertyType == typeof(bool))
                {
                    CheckBox check = new CheckBox { IsEnabled = canWrite };
                    check.SetBinding(CheckBox.IsCheckedProperty, binding);
                    editor = check;
                }
                else
                {
                    TextBox text = new TextBox { IsReadOnly = !canWrite };
                    text.SetBinding(TextBox.TextProperty, binding);
                    editor = text;
                }
                editor.Margin = new Thickness(2);
                Grid.SetRow(editor, row);
                Grid.SetColumn(editor, 1);
                grid.Children.Add(editor);
            }
            Content = new ScrollViewer { Content = grid };
        }
    }
}
