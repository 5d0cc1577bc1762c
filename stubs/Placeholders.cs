// Stand-ins for plug-in namespaces the scripts only name in `using` lines (Google Mobile Ads, Unibill, Prime31): one placeholder type each.
namespace GoogleMobileAds.Api
{
    public class AdRequest { }
}

namespace UnibillWP
{
    public class Unibiller { }
}

namespace Prime31
{
    public class Prime31Placeholder { }
}
