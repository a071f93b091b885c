using System.Text;
using System.Drawing;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ImageResources
{
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal ImageResources() { }

    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceStrings.GetString(-1392400150), typeof(ImageResources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static global::System.Globalization.CultureInfo GetCulture() => resourceCulture;
    internal static void SetCulture(global::System.Globalization.CultureInfo value) { resourceCulture = value; }
    internal static System.Drawing.Bitmap GetBitmap01()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392400173), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap02()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392400162), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap03()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392400082), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap04()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392400071), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap05()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392400114), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap06()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392400098), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap07()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392400016), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap08()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392400063), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Icon GetIcon01()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392400041), resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }
    internal static System.Drawing.Icon GetIcon02()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392400036), resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap09()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392399960), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap10()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392399995), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap11()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392399982), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap12()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392399898), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap13()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392399875), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap14()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392399921), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap15()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392399916), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    internal static System.Drawing.Bitmap GetBitmap16()
    {
        object obj = GetResourceManager().GetObject(ResourceStrings.GetString(-1392399829), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
}
