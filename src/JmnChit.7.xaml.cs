/*
 * Builds the view cell for one list row: a two-column grid with one row 70 units high. The left
 * label shows the bound item's Text1, and the right label shows Text2 in a smaller, end-aligned
 * font. Each call creates a new cell with its own name scope, so rows share no elements.
 */
#nullable disable
using Microsoft.Maui.Controls.Internals;

namespace BraveTo;

public partial class JmnChit : ContentPage
{
internal sealed partial class ChitRowTemplate
{
internal object LoadDataTemplate()
    {
        var _scope0 = new NameScope();
        var _current = new ViewCell();
        NameScope.SetNameScope(_current, _scope0);
        var grid = new Grid();
        // Star widths split the free width in a 3.5 : 1.5 ratio, so a 300-unit row gives 210 and
        // 90.
        grid.ColumnDefinitions.Add(new ColumnDefinition
        {
            Width = new GridLength(3.500000, GridUnitType.Star)
        });
        grid.ColumnDefinitions.Add(new ColumnDefinition
        {
            Width = new GridLength(1.500000, GridUnitType.Star)
        });
        grid.RowDefinitions.Add(new RowDefinition
        {
            Height = new GridLength(70.000000, GridUnitType.Absolute)
        });
        var label = new Label();
        label.SetValue(Grid.RowProperty, 0);
        label.SetValue(Grid.ColumnProperty, 0);
        label.SetBinding(Label.TextProperty, new Binding
        {
            Path = "Text1"
        });
        label.SetValue(Label.VerticalOptionsProperty, LayoutOptions.Center);
        grid.Children.Add(label);
        var label2 = new Label();
        label2.SetValue(Grid.RowProperty, 0);
        label2.SetValue(Grid.ColumnProperty, 1);
        label2.SetBinding(Label.TextProperty, new Binding
        {
            Path = "Text2"
        });
        label2.SetValue(Label.VerticalOptionsProperty, LayoutOptions.Center);
        label2.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.End);
        // Asks the platform for its micro named font size for a label.
        label2.SetValue(Label.FontSizeProperty, Microsoft.Maui.Controls.Device.GetNamedSize(NamedSize.Micro, label2.GetType()));
        grid.Children.Add(label2);
        // Bindings on Text1 and Text2 resolve against the cell's binding context, which is the
        // row's item.
        _current.View = grid;
        return _current;
    }
}
}
