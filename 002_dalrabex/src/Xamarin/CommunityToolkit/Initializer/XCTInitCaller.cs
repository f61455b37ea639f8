/*
 * Wraps the call to XCT.Init in an instance method, so it can be triggered through an
 * XCTInitCaller object.
 */
using Xamarin.CommunityToolkit.Helpers;

namespace Xamarin.CommunityToolkit.Initializer
{
    internal sealed class XCTInitCaller
    { public void CallInit()
        {
            XCT.Init();
        }
    }
}
