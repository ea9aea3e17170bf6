// A stand-in for the Windows (UWP) API, written from FormMain.cs: empty device types, and one type in each other namespace it imports so the namespace exists.

namespace Windows.Devices.Geolocation
{
    /// <summary>The location device; FormMain only declares a field of this type.</summary>
    public sealed class Geolocator { }
}

namespace Windows.Devices.Sensors
{
    /// <summary>The compass device; FormMain only declares a field of this type.</summary>
    public sealed class Compass { }
}

namespace Windows.Foundation
{
    public interface IAsyncAction { }
}

namespace Windows.Graphics.Imaging
{
    public sealed class BitmapDecoder { }
}

namespace Windows.Graphics.Display
{
    public sealed class DisplayInformation { }
}

namespace Windows.UI.Input
{
    public sealed class PointerPoint { }
}

namespace Windows.UI.Xaml.Input
{
    public sealed class PointerRoutedEventArgs { }
}
