using _Microsoft.Android.Resource.Designer;

namespace BraveTo;

public class Resource : _Microsoft.Android.Resource.Designer.ResourceConstant
{
}
