/*
 * Builds a list row for a page: a ViewCell holding a two-column grid whose labels bind to the
 * item's Text1 and Text2 properties.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace BraveTo;

	public partial class BarScan : ContentPage
	{
			private object LoadDataTemplate()
			{
				var text1Label = new Label { VerticalOptions = LayoutOptions.Center };
				Grid.SetRow(text1Label, 0);
				Grid.SetColumn(text1Label, 0);
				text1Label.SetBinding(Label.TextProperty, "Text1");

				// The second label is right-aligned and uses the micro named size, so the
				// secondary value sits small against the cell's right edge.
				var text2Label = new Label { VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.End,
									FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) };
				Grid.SetRow(text2Label, 0);
				Grid.SetColumn(text2Label, 1);
				text2Label.SetBinding(Label.TextProperty, "Text2");

				// Star widths 3.5 and 1.5 split the width 70/30, and the single row is fixed at 70
				// units tall.
				return new ViewCell
				{
					View = new Grid
					{
						ColumnDefinitions =
						{
							new ColumnDefinition { Width = new GridLength(3.5, GridUnitType.Star) },
							new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) }
						},
						RowDefinitions =
						{
							new RowDefinition { Height = new GridLength(70) }
						},
						Children =
						{
							text1Label,
							text2Label
						}
					}
				};
			}
	}
