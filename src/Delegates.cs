using System;
using System.Collections.Generic;
using System.Drawing;

namespace WindowSwitcher
{
    public delegate void FrequencyChangedEventHandler(App app);
    /// <summary>
    /// Zone's App_WindowAdded and App_WindowRemoved match this signature, so changing it breaks
    /// their subscriptions.
    /// </summary>
    public delegate void WindowChangedEventHandler(App app, Window window);
    public delegate void WindowChangedHandler(Window window);
    public delegate void AppChangedHandler(App app);
    public delegate void AppListResetHandler(List<App> apps);
    public delegate void ImageChangedEventHandler(Bitmap newImage);
    public delegate void UploadNotificationDelegate(Boolean success);
}
