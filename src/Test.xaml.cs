/*
 * Test page that closes its own modal as soon as it appears.
 */
namespace BraveTo;

public partial class Test : ContentPage
{
	public Test()
	{
		InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        Navigation.PopModalAsync();
    }
}
